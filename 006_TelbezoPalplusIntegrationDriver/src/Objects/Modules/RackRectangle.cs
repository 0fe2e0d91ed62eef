/*
 * Wraps a rectangular rack capability behind IRack and exposes its layout and tray settings as
 * read-only values. Every property getter follows one pattern: pass a fixed key to the inherited
 * TryGetValue, then return the found value, or null when the key is absent. Value types come back
 * nullable, so an absent Count or SlotIndex stays distinct from 0. TypeName reads the
 * DriverModelObject attribute by reflection. No property calls another, so they can be read in any
 * order.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;


namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    [DriverModelObject(DriverModelObjectType.Capability, "RackRectangleDescription")]
    public class RackRectangle : DirectModule, IRack
    {
        /// <summary>
        /// Internal, so only this assembly creates instances; the store behind TryGetValue is
        /// inherited from DirectModule.
        /// </summary>
        internal RackRectangle()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        static DriverModelObjectAttribute Metadata
        {
            get
            {
                // The lookup is repeated on every access and, with inherit false, sees only the
                // attribute declared on RackRectangle.
                return Attribute.GetCustomAttribute(typeof(RackRectangle),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        public int? MaxIndex
        {
            // Reads the MaxIndex key: a stored 0 returns 0, and a missing key returns null.
            get
            {
                int __value;
                if (TryGetValue("MaxIndex", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Description value from the driver data store.</summary>
        public string Description
        {
            get
            {
                string __value;
                // The key strings are literals; renaming a property leaves the key it reads
                // unchanged.
                if (TryGetValue("Description", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the TrayType value from the driver data store.</summary>
        public string TrayType
        {
            get
            {
                string __value;
                if (TryGetValue("TrayType", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the TrayVialTypeName value from the driver data store.</summary>
        public string TrayVialTypeName
        {
            get
            {
                string __value;
                // TrayVialTypeName and TrayVialTypeReference use separate keys and are read
                // independently, so one can be set while the other is null.
                if (TryGetValue("TrayVialTypeName", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the TrayContainerName value from the driver data store.</summary>
        public string TrayContainerName
        {
            get
            {
                string __value;
                if (TryGetValue("TrayContainerName", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the TrayVialTypeReference value from the driver data store.</summary>
        public IModuleReference TrayVialTypeReference
        {
            get
            {
                IModuleReference __value;
                if (TryGetValue("TrayVialTypeReference", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Count value from the driver data store.</summary>
        public int? Count
        {
            get
            {
                int __value;
                // Count stays null when absent, not 0, so check HasValue before doing arithmetic
                // with it.
                if (TryGetValue("Count", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the SlotIndex value from the driver data store.</summary>
        public int? SlotIndex
        {
            get
            {
                int __value;
                // SlotIndex and SlotName are separate entries; a found index says nothing about
                // whether a name is stored.
                if (TryGetValue("SlotIndex", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the SlotName value from the driver data store.</summary>
        public string SlotName
        {
            get
            {
                string __value;
                if (TryGetValue("SlotName", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the RackType value from the driver data store.</summary>
        public IModuleReference RackType
        {
            get
            {
                IModuleReference __value;
                // RackType and VialType return IModuleReference values straight from the store; a
                // missing key gives null.
                if (TryGetValue("RackType", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the VialType value from the driver data store.</summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference __value;
                // VialType is looked up under its own key, independent of TrayVialTypeReference.
                if (TryGetValue("VialType", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
