using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations
{
	#region Configuration Classes

	/// <summary>
	/// A sealed editor configuration. It needs no machine objects and no required parameters.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public sealed class MethodEditorConfiguration : Telbezo.Palplus.Integration.Driver.Implementation.Controls.OfflineControlConfiguration
	{
		/// <summary>
		/// Used when deserializing; all data members start as null.
		/// </summary>
		internal MethodEditorConfiguration() { }

		internal MethodEditorConfiguration(string methodName)
		{
			this.MethodName = methodName;
		}

		/// <summary>
		/// Nothing is required, so validation always passes.
		/// </summary>
		public override void ValidateParameters() { }

		[System.Runtime.Serialization.DataMember()]
		public string MethodName { get; internal set; }

		[System.Runtime.Serialization.DataMember()]
		public List<IParameterDescription> MethodParameters { get; internal set; }

		[System.Runtime.Serialization.DataMember()]
		public IDictionary<string, object> MethodValues { get; internal set; }

		[System.Runtime.Serialization.DataMember()]
		public List<MethodGroup> Groups { get; internal set; }

		[System.Runtime.Serialization.DataMember()]
		public string MethodDescription { get; internal set; }

		public override IEnumerable<string> RequiredParameterNames {
			// An empty sequence, not null, so callers can enumerate it without checking.
			get { yield break; }
		}

		public override IEnumerable<MachineObjectReference> RequestMachineDataObjects {
			get { yield break; }
		}

		[System.Runtime.Serialization.DataMember()]
		public List<ParameterTranslation> ParameterTranslations {
			get;
			internal set;
		}
		
	}

	[System.Runtime.Serialization.DataContract()]
	public class ParameterTranslation
	{
		/// <summary>
		/// Initializes an instance of the <see cref="ParameterTranslation"/> class.
		/// </summary>
		public ParameterTranslation() { }

		/// <summary>
		/// Gets the parameter script name.
		/// </summary>
		/// <value>The parameter script name.</value>
		[System.Runtime.Serialization.DataMember()]
		public string ParameterScriptName { get; internal set; }

		/// <summary>
		/// Gets the parameter display name.
		/// </summary>
		/// <value>The parameter display name.</value>
		[System.Runtime.Serialization.DataMember()]
		public string ParameterDisplayName { get; internal set; }

		/// <summary>
		/// Gets the parameter description.
		/// </summary>
		/// <value>The parameter description.</value>
		[System.Runtime.Serialization.DataMember()]
		public string ParameterDescription { get; internal set; }

	}
	
	/// <summary>
	/// Defines a group of method properties.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class MethodGroup : IMethodCategoryGroup, IEnumerable<IMethodCategoryGroupItem>
	{
		/// <summary>
		/// Initializes an instance of the <see cref="MethodGroup"/> class.
		/// </summary>
		public MethodGroup()
		{
			// Defaults give a nameless, expanded group at position 1 until real values are set.
			this.GroupName = string.Empty;
			this.Description = string.Empty;
			this.IsExpanded = true;
			this.Index = 1;
		}

		/// <summary>
		/// Gets the group name.
		/// </summary>
		/// <value>The group name.</value>
		[System.Runtime.Serialization.DataMember()]
		public string GroupName { get; set; }

		/// <summary>
		/// Gets the group description.
		/// </summary>
		/// <value>The description.</value>
		[System.Runtime.Serialization.DataMember()]
		public string Description { get; set; }

		/// <summary>
		/// Gets the group index for explicit display order.
		/// </summary>
		/// <value>The index.</value>
		[System.Runtime.Serialization.DataMember()]
		public int Index { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance is expanded.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is expanded; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember()]
		public bool IsExpanded { get; set; }

		/// <summary>
		/// Gets the items of this group.
		/// </summary>
		/// <value>The group items.</value>
		[System.Runtime.Serialization.DataMember()]
		public List<MethodGroupItem> GroupItems { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return string.Format("MethodGroup[{0}({1}) {2}]", 
				this.GroupName, this.Index, (this.IsExpanded ? "*Expanded" : "")
				);
		}

		public IEnumerable<IMethodCategoryGroupItem> MethodGroupItems {
			// All three enumerators throw if GroupItems is null.
			get { return this.GroupItems.Cast<IMethodCategoryGroupItem>(); }
		}

		public IEnumerator<IMethodCategoryGroupItem> GetEnumerator()
		{
			return this.GroupItems.Cast<IMethodCategoryGroupItem>().GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GroupItems.Cast<IMethodCategoryGroupItem>().GetEnumerator();
		}
	}

	/// <summary>
	/// Defines a method property category item.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class MethodGroupItem : IMethodCategoryGroupItem
	{
		/// <summary>
		/// Initializes an instance of the <see cref="MethodGroupItem"/> class.
		/// </summary>
		public MethodGroupItem()
		{
			this.PropertyName = string.Empty;
			// Zero sorts first among items that share a group.
			this.PropertyIndex = 0;
			this.IsReadOnly = false;
		}

		/// <summary>
		/// Gets the name of the assigned method property, can be obtained from <see cref="Telbezo.Palplus.PalPlusApi.Workflow.DeviceMethod.CreateCategoryMethodPropertyName"/>.
		/// </summary>
		/// <value>The name of the property.</value>
		[System.Runtime.Serialization.DataMember()]
		public string PropertyName { get; set; }

		/// <summary>
		/// Gets the property index to arrange properties within the assigned group.
		/// </summary>
		/// <value>The index.</value>
		[System.Runtime.Serialization.DataMember()]
		public int PropertyIndex { get; set; }

		/// <summary>
		/// Gets a value indicating if the property is read only and disables user editing.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember()]
		public bool IsReadOnly { get; set; }

		/// <summary>
		/// Name and Index expose PropertyName and PropertyIndex through the interface, so they stay
		/// the same.
		/// </summary>
		public string Name { get { return this.PropertyName; } }

		public int Index { get { return this.PropertyIndex; } }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// Output looks like "MethodGroupItem[Volume(2) *ReadOnly]"; the flag text is left out
			// when editable.
			return string.Format("MethodGroupItem[{0}({1}) {2}]",
				this.Name, this.Index, (this.IsReadOnly ? "*ReadOnly" : "")
				);
		}

	}

	#endregion

}
