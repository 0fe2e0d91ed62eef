using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	/// <summary>
	/// Contains a definition about parameters of a driver model object. 
	/// <para>
	/// A 'parameter container' can be either a complete driver model object
	/// or a <see cref="DriverCapabilityDefinition"/> which is part of one or more driver model objects.
	/// </para>
	/// </summary>
	/// <seealso cref="DriverParameterDefinition"/>
	internal class DriverParameterDefinitionContainer : IParameterDefinitionContainer, IEnumerable<IParameterDefinition>
	{
		/// <summary>
		/// Keyed by parameter name, so a container holds at most one definition per name;
		/// enumeration yields these values in dictionary order.
		/// </summary>
		private readonly Dictionary<string, IParameterDefinition> definitions = new Dictionary<string, IParameterDefinition>();
		/// <summary>
		/// Stays null until capabilities are assigned; every reader below treats null as "inherits
		/// nothing" instead of failing.
		/// </summary>
		internal List<DriverCapabilityDefinition> inheritedCapabilities = null;

		internal DriverParameterDefinitionContainer()
		{
		}

		internal DriverParameterDefinitionContainer(string name, VisibilityLevels visability)
		{
			Name = name;
			Visability = visability;
		}

		/// <summary>
		/// Gets the parameter definition for that parameter name.
		/// </summary>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <returns>
		/// A parameter definition that contains additional attribute infos for a certain parameter
		/// or <c>null</c> if the parameter does not exist.
		/// </returns>
		public IParameterDefinition this[string parameterName]
		{
			get { return this.GetParameterDefinition(parameterName); }
		}

		internal void MapParameterDefinition(DriverParameterDefinition definition, MapParameterBehavior behavior)
		{
			// SetOnce throws on a duplicate name, DoNothingIfExisting keeps the first definition
			// mapped, and Override or any unknown value lets the last one win.
			switch (behavior)
			{
				case MapParameterBehavior.SetOnce:
					if (this.definitions.ContainsKey(definition.Name))
					{
						throw new Exception(definition.Name + " Parameter already defined");
					}
					this.definitions[definition.Name] = definition;
					break;
				case MapParameterBehavior.DoNothingIfExisting:
					if (this.definitions.ContainsKey(definition.Name))
					{
						return;
					}
					this.definitions[definition.Name] = definition;
					break;
				case MapParameterBehavior.Override:
				default:
					this.definitions[definition.Name] = definition;
					break;

			}
		}

		#region IParameterDescriptionContainer
		/// <summary>
		/// Gets or sets the visibility level of the definition.
		/// </summary>
		internal VisibilityLevels Visability { get; set; }

		/// <summary>
		/// Gets the name of the capability or machine model object definition. 
		/// </summary>
		public String Name { get; internal set; }

		/// <summary>
		/// Gets or sets the namespace of the driver definition where this definition is defined.
		/// </summary>
		internal string Namespace { get; set; }


		/// <summary>
		/// Determines whether the container has a certain parameter.
		/// </summary>
		/// <param name="parameterName">Name of the parameter.</param>
		/// <returns>
		///   <c>true</c> if the specified parameter exists; otherwise, <c>false</c>.
		/// </returns>
		public bool HasParameter(string parameterName)
		{
			return this.definitions.ContainsKey(parameterName);
		}

		/// <summary>
		/// Gets the number of parameter definitions.
		/// </summary>
		public int ParameterCount
		{
			get { return this.definitions.Count; }
		}

		/// <summary>
		/// Gets the parameter definition for that parameter name.
		/// </summary>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <returns>
		/// A parameter definition that contains additional attribute infos for a certain parameter
		/// or <c>null</c> if the parameter does not exist (no exception is thrown).
		/// </returns>
		public IParameterDefinition GetParameterDefinition(string parameterName)
		{
			IParameterDefinition definition = null;
			// TryGetValue leaves the out value null on a miss, so an unknown name returns null; a
			// null name still throws from the dictionary.
			definitions.TryGetValue(parameterName, out definition);
			return definition;
		}
		#endregion

		#region ToString()
		/// <summary>
		/// Generates a string that contains human readable information about this instance.
		/// </summary>
		/// <returns>A human readable string.</returns>
		public override String ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("[");
			builder.Append("name=");
			builder.Append(Name);
			builder.Append(", parameters=");
			builder.Append(ParameterCount);
			builder.Append(']');
			return builder.ToString();
		}
		#endregion

		/// <see cref="IEnumerable{T}"/>
		public IEnumerator<IParameterDefinition> GetEnumerator()
		{
			return definitions.Values.GetEnumerator();
		}

		/// <see cref="IEnumerable{T}"/>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <see cref="IParameterDefinitionContainer"/>
		public IEnumerable<string> InheritedCapabilities
		{
			// Iterator body: the null check runs on each enumeration, not when the property is
			// read, so capabilities assigned later are seen.
			get
			{
				if (this.inheritedCapabilities != null)
				{
					foreach (DriverCapabilityDefinition capability in this.inheritedCapabilities)
					{
						yield return capability.Name;
					}
				}
			}
		}

		/// <see cref="IParameterDefinitionContainer"/>
		public IEnumerable<string> DisinctInheritedCapabilities
		{
			get
			{
				if (this.inheritedCapabilities == null)
				{
					yield break;
				}
				foreach (DriverCapabilityDefinition capability in this.inheritedCapabilities)
				{
					// A capability is dropped when another one in the list implements it, i.e. has
					// the same name or inherits it. Example: list {A, B} where B inherits A yields
					// only B. Reference inequality means two entries with the same name implement
					// each other and both are dropped.
					DriverCapabilityDefinition implementer = this.inheritedCapabilities.FirstOrDefault(c => c != capability && c.Implements(capability));
					// Erst wenn es keine andere Fähigkeit gibt, die diese implementiert, wird der Name explizit zurück gegeben.
					if (implementer == null)
					{
						yield return capability.Name;
					}
				}
			}
		}

		/// <see cref="IParameterDefinitionContainer"/>
		public bool HasCapability(String capabilityName)
		{
			if (inheritedCapabilities == null)
			{
				return false;
			}
			// Compares names with the default ordinal string equality, so the match is
			// case-sensitive.
			return InheritedCapabilities.Contains(capabilityName);
		}

		/// <see cref="IParameterDefinitionContainer"/>
		public bool HasCapability<T>()
			where T : ICapability
		{
			// Only the first DriverModelObjectAttribute found (inherited ones included) decides; a
			// type without the attribute or marked as another object type throws instead of
			// returning false.
			object[] objs = typeof(T).GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
			if (objs.Length > 0)
			{
				DriverModelObjectAttribute attr = objs[0] as DriverModelObjectAttribute;
				if (attr.ObjectType != DriverModelObjectType.Capability)
				{
					throw new Exception("[" + typeof(T).Name + "] is not a capability.");
				}
				return this.HasCapability(attr.Name);
			}
			throw new Exception("[" + typeof(T).Name + "] is not a capability.");
		}
	}
}
