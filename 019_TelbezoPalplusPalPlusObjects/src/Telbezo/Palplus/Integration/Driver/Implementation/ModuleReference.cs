/*
 * Wraps a MachineObjectReference behind the IModuleReference interface, passing each property
 * straight through to the wrapped reference. Equality and hashing also defer to the wrapped
 * reference, so two wrappers around equal references compare equal and hash alike. ToString picks
 * its text from the kind of reference.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	public class ModuleReference : IModuleReference
	{

		#region Fields

		internal readonly MachineObjectReference ReferenceObject;

		#endregion

		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "This method should only be used for this reference type, thus this overload is intended.")]
		public static ModuleReference FromAddress(Uri uri)
		{
			return new ModuleReference(MachineObjectReference.FromAddress(uri));
		}

		// to be used for mock only
		public static explicit operator Uri(ModuleReference reference)
		{
			// A null wrapper converts to a null Uri instead of throwing.
			return reference == null ? null : reference.Address;
		}

		#region Constructor

		internal ModuleReference(MachineObjectReference reference)
		{
			// Rejecting null here lets every delegating member below use ReferenceObject without a
			// null check.
			ReferenceObject = reference ?? throw new ArgumentNullException("reference");
		}

		#endregion

		#region Properties

		public Uri Address => ReferenceObject.Address;

		public string ModuleTypeName => ReferenceObject.DescriptionName;

		#endregion

		#region IMachineObject Implementation

		#region Properties

		#region IModuleReference Implementation

		public bool IsCapabilityReference => ReferenceObject.IsCapabilityReference;

		public bool IsDescriptionReference => ReferenceObject.IsDescriptionReference;

		public bool IsObjectReference => ReferenceObject.IsObjectReference;

		public bool IsUniqueReference => ReferenceObject.IsUniqueReference;

		public string CapabilityName => ReferenceObject.CapabilityName;

		public string Name => ReferenceObject.ObjectName;

		public Guid ObjectId => ReferenceObject.ObjectId;

		#endregion

		#endregion

		#region IEquatable

		public override bool Equals(object obj)
		{

			// The as-cast yields null for null or for any other type, so those cases return false.
			ModuleReference other = obj as ModuleReference;
			if (other == null)
				return false;
			return ReferenceObject.Equals(other.ReferenceObject);
		}

		public override int GetHashCode()
		{
			return ReferenceObject.GetHashCode();
		}

		#endregion

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("[ModuleReference: ");
			// The object-reference check comes first, so a reference that is also a capability
			// reference still prints its name, id and description.
			if (ReferenceObject.IsObjectReference)
			{
				sb.Append("objectName=");
				sb.Append(ReferenceObject.ObjectName);
				sb.Append(", objectId=");
				sb.Append(ObjectId);
				sb.Append(", description=");
				sb.Append(ReferenceObject.DescriptionName);
			}
			else if (ReferenceObject.IsCapabilityReference)
			{
				// For example, a capability reference for IRobotArm prints "[ModuleReference:
				// capability=IRobotArm]".
				sb.Append("capability=");
				sb.Append(CapabilityName);
			}
			else
			{
				// Any reference that is neither an object nor a capability reference prints only
				// its description name.
				sb.Append("description=");
				sb.Append(ReferenceObject.DescriptionName);
			}
			sb.Append(']');
			return sb.ToString();
		}

		#endregion

	}
}
