using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;



namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// Registers this wrapper as a capability under the description name that TypeName returns;
    /// renaming that string changes TypeName.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Capability, "WellPlateRectangleDescription")]
    public class WellPlateRectangle : DirectModule, IWellPlate
    {
        /// <summary>
        /// Internal, so only this assembly creates instances; callers get them from the driver.
        /// </summary>
        internal WellPlateRectangle()
        {
        }

        /// <summary>
        /// Name taken from the DriverModelObject attribute, not from the class name.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Looks up only this class's own attribute (inherit is false), so the attribute above must
        /// stay on this exact type.
        /// </summary>
        static DriverModelObjectAttribute Metadata
        {
            get
            {
                return Attribute.GetCustomAttribute(typeof(WellPlateRectangle),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the MaxIndex value from the driver data store.</summary>
        public int? MaxIndex
        {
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
        /// <summary>Gets the MaxVolume value from the driver data store.</summary>
        public double? MaxVolume
        {
            get
            {
                double __value;
                // Null means the store has no MaxVolume, which is different from a stored volume
                // of 0.
                if (TryGetValue("MaxVolume", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the WipeOffOffset value from the driver data store.</summary>
        public EuclideanVector WipeOffOffset
        {
            get
            {
                EuclideanVector __value;
                // Null when unset, so read CanWipeOff and this offset together before using
                // either.
                if (TryGetValue("WipeOffOffset", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the CanWipeOff value from the driver data store.</summary>
        public bool? CanWipeOff
        {
            get
            {
                bool __value;
                // Three states: true, false, or null when the store holds no value.
                if (TryGetValue("CanWipeOff", out __value))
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
        /// <summary>Gets the WellPlateType value from the driver data store.</summary>
        public IModuleReference WellPlateType
        {
            get
            {
                IModuleReference __value;
                if (TryGetValue("WellPlateType", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the HasFoil value from the driver data store.</summary>
        public bool? HasFoil
        {
            get
            {
                bool __value;
                // Null when unknown, which is not the same as false.
                if (TryGetValue("HasFoil", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
