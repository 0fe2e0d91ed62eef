#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;

#endregion

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Represents a type of activity that is performed by an robot
	/// and which has a certain outcome.
	/// Provides a list of parameters which can be set prior to activity execution.
	/// </summary>
	[XmlSchemaProvider("GenerateSchema")]
	[XmlRoot("Activity", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class ActivityData : IActivityData, IParameterContainer, IXmlSerializable, IPartialSerialized
	{
		/// <summary>
		/// Used by XML deserialization; the description stays null until CompleteDeserialization
		/// supplies it, so most members that consult the description fail until then.
		/// </summary>
		protected internal ActivityData()
		{
		}

		/// <summary>
		/// Initializes a new instance with the specified activity description
		/// </summary>
		public ActivityData(IActivityDescriptionData descriptionData) : this(descriptionData, null)
		{
        }

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">The ActivityData to be copied</param>
		public ActivityData(IActivityData other)
		{
			if (other == null)
				throw new ArgumentNullException("other");

            // The description must be assigned before the loop, because SetValue checks every name
            // against it and builds new parameters from it.
            this.activityDescriptionData = other.ActivityDescription;

            foreach (IParameter paramater in other.Parameters)
            {
                // Values are copied one by one through SetValue, so each parameter is checked and
                // re-created from this activity's description rather than sharing the other
                // instance's parameter objects.
                this.SetValue(paramater.Name, paramater.Value);
            }
		}

		#region IParameterContainer Members

		string IParameterContainer.Name
		{
			get { return this.ActivityName; }
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivityData"/> class.
		/// </summary>
		/// <param name="activityDescriptionData">Activity description of this activity</param>
		/// <param name="parameters">Parameter container which will be copied inside this Activity</param>
		public ActivityData(IActivityDescriptionData activityDescriptionData, IEnumerable<IParameter> parameters)
		{
			// A null description is reported as ArgumentException, not ArgumentNullException.
			if (activityDescriptionData == null)
				throw new ArgumentException("Invalid ActivityDescription specified.");

			this.activityDescriptionData = activityDescriptionData;

			// Supplied parameters are added as given, without name checks or duplicate removal,
			// and the same objects are shared with the caller.
			if (parameters != null)
				this.parameters.AddRange(parameters);
		}

		/// <summary>
		/// Gets name of activity
		/// </summary>
		public string ActivityName
		{
			get
			{
				// Before CompleteDeserialization runs there is no description, so the name read
				// from the activityName attribute is used instead.
				if (activityDescriptionData == null)
					return deserializedName;

				return activityDescriptionData.ActivityName;
			}
		}

		/// <summary>
		/// The activity description this instance references
		/// </summary>
		public IActivityDescriptionData ActivityDescription { get { return activityDescriptionData; } internal set { activityDescriptionData = value; } }

		/// <summary>
		/// Creates a new activity result which covers the just created activity
		/// </summary>
		/// <param name="runtimeError">The runtime error of the activity</param>
		/// <returns>A new IActivityResult which covers this activity</returns>
		public IActivityResultData CreateResultObject(PalActivityRuntimeError runtimeError)
		{
			// Parameters are passed on only when the list is not empty; an activity without set
			// values hands on null.
			return new ActivityResultData(activityDescriptionData, runtimeError, (parameters.Any() ? parameters : null));
		}

		/// <summary>
		/// Implements <see cref="IParameterContainer"/>
		/// </summary>
		public IParameterDescriptionContainer DescriptionContainer
		{
			get
			{
				return activityDescriptionData;
			}
		}

		/// <summary>
		/// Gets an enumeration of all parameters
		/// </summary>
		public IEnumerable<IParameter> Parameters { get { return parameters; } }

		#region Value getters and setters

		/// <summary>
		/// Checks to see if a parameter exists
		/// </summary>
		/// <param name="parameterName">Name of parameter</param>
        private void CheckParameter(string parameterName)
        {
            // check name
			if (String.IsNullOrEmpty(parameterName))
                throw new ArgumentException("Invalid parameter name specified.");

            // check to see if parameter exists
            if (!ActivityDescription.HasParameter(parameterName))
                throw new PalResourceNotAvailableException(parameterName);
        }

        /// <summary>
        /// Checks to see if a parameter exists and is assignable from a specified type
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="type">The type to check if it is assignable</param>
        private void CheckParameter(string parameterName, Type type)
        {
            // check name
			if (String.IsNullOrEmpty(parameterName))
                throw new ArgumentException("Invalid parameter name specified.");

            // check to see if parameter exists
            if (!ActivityDescription.HasParameter(parameterName))
                throw new PalResourceNotAvailableException(parameterName);

            // check to type
            if (type == typeof(Quantity))
            {
                // Quantity requests are mapped onto double parameters, because a Quantity is
                // stored as its SI value in a double.
                if (ActivityDescription.GetParameterDescription(parameterName).ValueType != typeof(double))
                    throw new PalInvalidResourceException("The parameter is not of type double and therefore not compatible with Quantity");
            }
            else
            {
                // The type must match exactly; a derived or assignable type is rejected.
                if (ActivityDescription.GetParameterDescription(parameterName).ValueType != type)
                    throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }

        /// <summary>
        /// Determines if the value of a parameter was set in this activity data.
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        public bool IsSet(string parameterName)
        {
            CheckParameter(parameterName);

            return parameters.Exists(delegate(IParameter p)
            {
                // Names match case-insensitively, so "Speed" and "speed" refer to the same stored
                // parameter.
                return StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0;
            });
        }

        /// <summary>
        /// Gets a parameter
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        public IParameter GetParameter(string parameterName)
        {
            CheckParameter(parameterName);

            return parameters.Find(delegate(IParameter p)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0;
            });
        }

        /// <summary>
        /// Gets a concrete generic parameter
        /// </summary>
        /// <typeparam name="T">Concrete parameter type</typeparam>
        /// <param name="parameterName">Name of parameter</param>
        public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            return parameters.Find(delegate(IParameter p)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0;
            }) as Parameter<T>;
        }

        /// <summary>
        /// Gets the value of a parameter
        /// </summary>
        /// <typeparam name="T">Type of parameter value</typeparam>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="value">Value of parameter</param>
        public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            object _value;
            // A missing value falls back to the description's default, so true can mean a default
            // was returned rather than a stored value.
            if (TryGetValueInternal(parameterName, out _value))
            {
                value = (T)_value;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Gets the value of a parameter
        /// </summary>
        /// <typeparam name="T">Type of parameter value</typeparam>
        /// <param name="parameterName">Name of parameter</param>
        public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            object value;
            // The return value is ignored because TryGetValueInternal throws rather than returning
            // false when neither a value nor a default exists.
            TryGetValueInternal(parameterName, out value);

            return (T)value;
        }

        /// <summary>
        /// Gets the value of a parameter
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        public object GetValue(string parameterName)
        {
            CheckParameter(parameterName);

            object value;
            TryGetValueInternal(parameterName, out value);

            return value;
        }

        /// <summary>
        /// Tries to get the value of a parameter
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="value">Value of parameter</param>
        public bool TryGetValue(string parameterName, out object value)
        {
            CheckParameter(parameterName);

            return TryGetValueInternal(parameterName, out value);
        }

        /// <summary>
        /// Gets the value of a double-based parameter as a Quantity
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <returns>The value of the parameter as a Quantity</returns>
        public Quantity GetQuantity(string parameterName)
        {
            CheckParameter(parameterName, typeof(Quantity));

            object value;
            TryGetValueInternal(parameterName, out value);

            // The stored double is interpreted in the SI unit of the parameter's unit, matching
            // SetQuantity which stores ValueSI.
            return new Quantity((double)value, ActivityDescription.GetParameterDescription(parameterName).Unit.SIUnit);
        }

        /// <summary>
        /// Tries to get the value of a double-based parameter as a Quantity
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="quantity">The value of the parameter as a Quantity</param>
        /// <returns>True if the parameter exists and has a value available</returns>
        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
            CheckParameter(parameterName, typeof(Quantity));

            object value;
            if (TryGetValueInternal(parameterName, out value))
            {
                quantity = new Quantity((double)value, ActivityDescription.GetParameterDescription(parameterName).Unit.SIUnit);
                return true;
            }

            // Unreachable in practice for the same reason: the lookup throws when no value and no
            // default exist.
            quantity = new Quantity();
            return false;
        }

        /// <summary>
        /// Tries to get the value of a parameter
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="value">Value of parameter</param>
        private bool TryGetValueInternal(string parameterName, out object value)
        {
            // check if parameter exists
            IParameter parameter = parameters.Find(delegate(IParameter p)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0;
            });

            if (parameter != null)
            {
                value = parameter.Value;
                return true;
            }

            // otherwise search for a default value and return it. evaluated default value will not be stored as parameter
            IParameterDescription description = ActivityDescription.GetParameterDescription(parameterName);
            // A returned default is not added to the list, so IsSet stays false and a later
            // description change yields the new default.
            if (description.HasDefault)
            {
                value = description.DefaultValue;
                return true;
            }
            
            // no stored value and no default specified
            // there is something wrong with our ActivityLogic
            throw new PalResourceNotAvailableException("The parameter "+parameterName+" has not been initialized and contains no default value.");
        }

        /// <summary>
        /// Sets the value of a parameter
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="value">Value of parameter</param>
        public void SetValue(string parameterName, object value)
        {
            CheckParameter(parameterName);

            SetValueInternal(parameterName, value);
        }

        /// <summary>
        /// Sets the value of a double-based parameter from a Quantity
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="value">Value of parameter</param>
        public void SetQuantity(string parameterName, Quantity value)
        {
            CheckParameter(parameterName, typeof(Quantity));

            // Check unit compatibility
            IParameterDescription description = ActivityDescription.GetParameterDescription(parameterName);
            // Only unit compatibility is checked; the value is then stored in SI, so 500 mm would
            // be stored as 0.5 for a length parameter.
            if (!description.Unit.IsUnitCompatible(value.Unit))
            {
                throw new PalInvalidResourceException(String.Format("The Quantity value Unit [{0}] is not compatible with target Unit [{1}]",
                    value.Unit, description.Unit));
            }

            SetValueInternal(parameterName, value.ValueSI);
        }

        /// <summary>
        /// Sets the value of a parameter
        /// </summary>
        /// <typeparam name="T">Type of parameter value</typeparam>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="value">Value of parameter</param>
        public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            SetValueInternal(parameterName, value);
        }

        /// <summary>
        /// Sets the value of a parameter
        /// </summary>
        /// <param name="parameterName">Name of parameter</param>
        /// <param name="value">Value of parameter</param>
        private void SetValueInternal(string parameterName, object value)
        {
            // check if value is a MOR which references a description (needs to be fully resolved prior to be set as an value)
            MachineObjectReference machineObjectReference = value as MachineObjectReference;
            // A reference that points to a description instead of a concrete machine object is
            // rejected before anything is stored.
            if (machineObjectReference != null && machineObjectReference.IsDescriptionReference)
            {
                throw new PalInvalidResourceException("Only MachineObjectReferences to MachineObjects can be set as a parameter value");
            }

            // check if we already have this parameter and just need to change its value
            IParameter parameter = parameters.FirstOrDefault(delegate(IParameter p)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0;
            });

            // An existing parameter keeps its object identity; only its value changes.
            if (parameter != null)
            {
                // the new value must fit into the old parameter type
                parameter.Value = value;
                return;
            }

            // if we don't have a parameter for this yet it will be created from the description
            IParameterDescription description = ActivityDescription.GetParameterDescription(parameterName);

            // create the parameter
            IParameter newParameter = description.CreateParameterFromObject(value);

            // and append it
            SetParameterInternal(newParameter);
        }

        #endregion

        #region IParameterContainer Members

        /// <summary>
        /// Adds or updates value of parameter
        /// </summary>
        /// <param name="parameter">Parameter object</param>
        void IParameterContainer.SetParameter(IParameter parameter)
        {
            // Routed through the same checks so external callers cannot add names unknown to the
            // description.
            SetParameterInternal(parameter);
        }

        /// <summary>
        /// Adds or updates value of parameter
        /// </summary>
        /// <param name="parameter">Parameter object</param>
        private void SetParameterInternal(IParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            // check name of parameter
            CheckParameter(parameter.Name);

            // check for existing parameter
            IParameter oldParameter = parameters.Find(delegate(IParameter p)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameter.Name) == 0;
            });

            // Keeps the list free of duplicate names; the passed-in object is discarded and only
            // its value is taken over.
            if (oldParameter != null)
            {
                // copy value, not reference
                oldParameter.Value = parameter.Value;
                return;
            }

            parameters.Add(parameter);
        }

        #endregion

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{			
			StringBuilder sb = new StringBuilder();
			sb.Append(ActivityName);

			sb.Append("(");

			int index = 0;
			// Iterates the description rather than the stored list, so every declared parameter
			// appears, set or not, in description order.
			foreach (IParameterDescription descriptionCopy in activityDescriptionData.ParameterDescriptions)
			{
                if (index != 0)
                    sb.Append(", ");

                string name = descriptionCopy.Name;
                // Lower-cases only the first letter, e.g. "MaxSpeed" becomes "maxSpeed"; an empty
                // name would throw here.
                if (Char.IsUpper(name[0]))
                    name = Char.ToLower(name[0]) + name.Substring(1, name.Length - 1);
                sb.Append(name);

				sb.Append(" = ");

			    IParameter value = parameters.FirstOrDefault(delegate(IParameter p)
			    {
			        return StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, descriptionCopy.Name) == 0;
			    });

			    if (value != null)
				{
                    Parameter<Double> valueDecimal = value as Parameter<Double>;
			        if (valueDecimal == null)
			        {
                        // otherwise append default parameter
                        sb.Append(Convert.ToString(value.Value));
                    }
                    else if (((IParameterDescription)valueDecimal.Description).HasUnit)
                    {
                        // Parameters with a unit print as a quantity with unit, unitless doubles
                        // as the bare number.
                        sb.Append(valueDecimal.QuantityValue);
                    }
                    else
			        {
                        sb.Append(valueDecimal.Value);
			        }
			    }
			    else
				{
                    // otherwise append default parameter
                    sb.Append(descriptionCopy.DefaultValue);
                    // Unset parameters show the default and are marked so they can be told apart
                    // from explicitly set values.
                    sb.Append(" [Default]");
				}

			    ++index;
			}

			sb.Append(")");

			return sb.ToString();
		}

		#region Xml Serialization

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

			// The activity name is required; without it the element is rejected.
			if (!reader.MoveToAttribute("activityName"))
				throw new XmlException("missing name attribute");

			deserializedName = reader.ReadContentAsString();

			if (!reader.IsEmptyElement)
			{
				// Returns from the attribute to the element so ReadToDescendant searches its
				// children.
				reader.MoveToElement();

                // Parameters node
				if (reader.ReadToDescendant("Parameters"))
				{
					if (!reader.IsEmptyElement)
					{
						ParameterXmlSerializerApi parameterSerializer = new ParameterXmlSerializerApi();
						reader.Read();

						// Each ReadXml call must consume exactly one parameter element, otherwise
						// this loop would not reach the end tag.
						while (reader.NodeType != XmlNodeType.EndElement)
						{
							IParameter paramValue = ((ParameterXmlSerializer)parameterSerializer).ReadXml(reader);
							// Parameters are added without description checks, because no
							// description exists yet; CompleteDeserialization attaches them later.
							parameters.Add(paramValue);
						}
					}

					// Moves past the Parameters end tag, or past the empty Parameters element.
					reader.Read();
				}
			}

			// Activity node
			reader.Read();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {       
            if (writer == null)
                throw new ArgumentNullException("writer");

            writer.WriteStartAttribute("activityName");
			// The current name is written, which is the description's name once one is attached.
			writer.WriteValue(ActivityName);
            writer.WriteEndAttribute();

            // Parameters is always written, even when empty, which ReadXml accepts as an empty
            // element.
            writer.WriteStartElement("Parameters");         

            ParameterXmlSerializerApi parameterSerializer = new ParameterXmlSerializerApi();

			foreach (IParameter parameter in parameters)
			{
                parameterSerializer.WriteXml(writer, parameter);
			}
            
			writer.WriteEndElement();
        }

		/// <summary>
		/// Generates a schema for Xml serialization
		/// </summary>
		/// <param name="schemaSet">Schema set to add the generated schemas to</param>
		/// <returns>The type name of this class inside the schemas</returns>
		public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
		{
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            // The base schema is added only once, since adding a schema for the same namespace
            // twice can conflict in the set.
            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0) {
				schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
			}

			return new XmlQualifiedName("ActivityType", "http://telbezo.ch/pal3/api/v1/");
		}

		void IPartialSerialized.CompleteDeserialization(params object[] initializingObjects)
		{
			// The description being null marks the state right after deserialization; any later
			// call is rejected.
			if (activityDescriptionData != null)
				throw new InvalidOperationException("This operation can only be called once and after deserialization.");

			if (initializingObjects == null)
				throw new ArgumentNullException("initializingObjects");

			if (initializingObjects.Length < 1)
				throw new ArgumentException("ActivityDescriptionData object not specified");

			// Requires the concrete ActivityDescriptionData type, not just the interface.
			ActivityDescriptionData myActivityDesc = initializingObjects[0] as ActivityDescriptionData;
			if (myActivityDesc == null)
				throw new ArgumentException("Invalid ActivityDescriptionData object specified");

			this.activityDescriptionData = myActivityDesc;

			// Go through all deserialized parameters and finish parameter deserialization
			foreach (IParameter parameter in this.Parameters)
			{
				// Parameters that already carry a description are left unchanged.
				if (parameter.ParameterDescription == null)
				{
                    IParameterDescription description = this.activityDescriptionData.GetParameterDescription(parameter.Name);
					// Every deserialized parameter name must exist in the supplied description,
					// otherwise completion stops at that parameter.
					if (description == null)
					{
						throw new PalResourceNotAvailableException("The specified ActivityDescription does not contain a " +
							"ParameterDescription for parameter: " + parameter.Name);
					}

					((IPartialSerialized)parameter).CompleteDeserialization(description);
				}
			}
		}

		#endregion

		/// <summary>
		/// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, 
		/// and instead, if specifying a custom schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/> to the class.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Xml.Schema.XmlSchema"/> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/> method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
		/// </returns>
		public XmlSchema GetSchema()
		{
			return null;
		}

		#region Fields

		private IActivityDescriptionData activityDescriptionData;
		private string deserializedName;
		private readonly List<IParameter> parameters = new List<IParameter>();

		#endregion
	}
}
