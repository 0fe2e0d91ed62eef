/*
 * Wraps a MachineObjectReference so that callers see a module by its address, type name,
 * capability name, name and object id. FromAddress builds the inner reference from a Uri and wraps
 * it. The internal constructor rejects null, so ReferenceObject is never null once an instance
 * exists. Equality, hash code and text all delegate to the wrapped reference, so two wrappers
 * around equal references compare equal.
 */
using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    public class ModuleReference : IModuleReference
    {
        #region private
        internal readonly MachineObjectReference ReferenceObject;
        #endregion private
        #region public
        public static ModuleReference FromAddress(Uri uri)
        {
            MachineObjectReference @ref=MachineObjectReference.FromAddress(uri);
            return new ModuleReference(@ref);
        }

        /// <summary>
        /// Tolerates null: a null reference converts to a null Uri instead of throwing.
        /// </summary>
        public static explicit operator Uri(ModuleReference reference)
        {
            if (reference == null)
                return null;

            return reference.Address;
        }
        #endregion public
        #region constructor
        internal ModuleReference(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");
            this.ReferenceObject = reference;
        }
        #endregion constructor
        #region public
        public Uri Address
        {
            get
            {
                return this.ReferenceObject.Address;
            }
        }

        /// <summary>
        /// The type name is read from the wrapped reference's DescriptionName.
        /// </summary>
        public string ModuleTypeName
        {
            get
            {
                return this.ReferenceObject.DescriptionName;
            }
        }

        public string CapabilityName
        {
            get
            {
                return this.ReferenceObject.CapabilityName;
            }
        }

        public string Name
        {
            get
            {
                return this.ReferenceObject.ObjectName;
            }
        }

        public Guid ObjectId
        {
            get
            {
                return this.ReferenceObject.ObjectId;
            }
        }

        public override bool Equals(object obj)
        {
            // Null and any object that is not a ModuleReference are unequal; otherwise the wrapped
            // references decide.
            ModuleReference other = (obj as ModuleReference);
            if (other == null)
                return false;
            return this.ReferenceObject.Equals(other.ReferenceObject);
        }

        public override int GetHashCode()
        {
            return this.ReferenceObject.GetHashCode();
        }

        public override string ToString()
        {
            return this.ReferenceObject.ToString();
        }
        #endregion public
    }
}
