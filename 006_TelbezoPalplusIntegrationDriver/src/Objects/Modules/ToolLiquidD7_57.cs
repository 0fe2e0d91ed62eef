using System;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// Registers this wrapper as a liquid tool; the values for the left and right heads are stored
    /// under separate keys.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Capability, "ToolLiquidD7_57Description")]
    public class ToolLiquidD7_57 : DirectModule, IToolLiquid
    {
        /// <summary>
        /// Internal, so only this assembly creates instances.
        /// </summary>
        internal ToolLiquidD7_57()
        {
        }

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Reads only this class's own DriverModelObject attribute (inherit is false); TypeName
        /// depends on it.
        /// </summary>
        static DriverModelObjectAttribute Metadata
        {
            get
            {
                return Attribute.GetCustomAttribute(typeof(ToolLiquidD7_57),typeof(DriverModelObjectAttribute),false) as DriverModelObjectAttribute;
            }
        }

        // Properties
        /// <summary>Gets the Volume value from the driver data store.</summary>
        public Quantity Volume
        {
            get
            {
                Quantity __value;
                if (TryGetValue("Volume", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Length value from the driver data store.</summary>
        public Quantity Length
        {
            get
            {
                Quantity __value;
                if (TryGetValue("Length", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Type value from the driver data store.</summary>
        public string Type
        {
            get
            {
                string __value;
                if (TryGetValue("Type", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the NeedleLength value from the driver data store.</summary>
        public double? NeedleLength
        {
            get
            {
                double __value;
                // A plain double with no unit, unlike Length, which is a Quantity.
                if (TryGetValue("NeedleLength", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the CalibrationLeftHead value from the driver data store.</summary>
        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                EuclideanVector __value;
                // Null when that head has no calibration stored; the left and right heads are read
                // separately.
                if (TryGetValue("CalibrationLeftHead", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the CalibrationRightHead value from the driver data store.</summary>
        public EuclideanVector CalibrationRightHead
        {
            get
            {
                EuclideanVector __value;
                if (TryGetValue("CalibrationRightHead", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the ReferencePointIdLeftHead value from the driver data store.</summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int __value;
                if (TryGetValue("ReferencePointIdLeftHead", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the ReferencePointIdRightHead value from the driver data store.</summary>
        public int? ReferencePointIdRightHead
        {
            get
            {
                int __value;
                if (TryGetValue("ReferencePointIdRightHead", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Location value from the driver data store.</summary>
        public string Location
        {
            get
            {
                string __value;
                if (TryGetValue("Location", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the DisplayLocation value from the driver data store.</summary>
        public string DisplayLocation
        {
            get
            {
                string __value;
                if (TryGetValue("DisplayLocation", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the MountingPlateThickness value from the driver data store.</summary>
        public Quantity MountingPlateThickness
        {
            get
            {
                Quantity __value;
                if (TryGetValue("MountingPlateThickness", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the ToolMapId value from the driver data store.</summary>
        public int? ToolMapId
        {
            get
            {
                int __value;
                // Null when unset, which is different from an id of 0.
                if (TryGetValue("ToolMapId", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the Gauge value from the driver data store.</summary>
        public string Gauge
        {
            get
            {
                string __value;
                if (TryGetValue("Gauge", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the ScaleLength value from the driver data store.</summary>
        public Quantity ScaleLength
        {
            get
            {
                Quantity __value;
                if (TryGetValue("ScaleLength", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>Gets the PointStyle value from the driver data store.</summary>
        public string PointStyle
        {
            get
            {
                string __value;
                if (TryGetValue("PointStyle", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
        /// <summary>
        /// The numbers must match the integers stored under NeedleGuideType, because the conversion
        /// goes by number.
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            // Values
            NotSpecified = 0,
            Magn10or20mL = 1,
            Magn2mL = 2,
            FoilCutter = 3
        }


        /// <summary>Gets the NeedleGuideType value from the driver data store as an enumeration.</summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // Enum.Parse accepts the number as text, so a stored 2 gives Magn2mL. A number
                // with no member parses without error into an unnamed value. When the value is
                // unset, NotSpecified is returned.
                return NeedleGuideType.HasValue ? ((NeedleGuideTypeOptions)Enum.Parse(typeof (NeedleGuideTypeOptions),NeedleGuideType.ToString())) : NeedleGuideTypeOptions.NotSpecified;
            }
        }

        /// <summary>Gets the NeedleGuideType value from the driver data store.</summary>
        public int? NeedleGuideType
        {
            get
            {
                int __value;
                // Raw integer that NeedleGuideType_Enum converts; null when unset.
                if (TryGetValue("NeedleGuideType", out __value))
                {
                    return __value;
                }
                return null;
            }
        }

        // Properties
        /// <summary>Gets the SyringeType value from the driver data store.</summary>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference __value;
                // Holds a reference to the syringe type, not the syringe object.
                if (TryGetValue("SyringeType", out __value))
                {
                    return __value;
                }
                return null;
            }
        }
    }
}
