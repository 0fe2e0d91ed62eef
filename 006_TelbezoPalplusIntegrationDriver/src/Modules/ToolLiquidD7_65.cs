/*
 * Wraps the attributes of one dynamic driver module in typed, read-only getters over the inherited
 * DynamicModule store. Each getter sends a fixed key to the base TryGetValue and returns the
 * result, or null when the lookup fails, without caching anything between reads.
 * NeedleGuideType_Enum parses the integer NeedleGuideType into the nested NeedleGuideTypeOptions,
 * whose values run from 0 to 4 with no gripper entries. TypeName and Metadata both lead back to
 * the description key given in the class attribute.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registers the class as a DynamicModule under its description key. TypeName repeats this
    /// literal, so the two must change together.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.DynamicModule, "ToolLiquidD7_65Description")]
    public class ToolLiquidD7_65 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IToolLiquid
    {
        /// <summary>
        /// Only code in this assembly can construct the module. The constructor holds no state,
        /// because values come from the inherited store.
        /// </summary>
        internal ToolLiquidD7_65()
        {
        }

        /// <summary>
        /// Returns the same key as the class attribute, and it can be read without an instance.
        /// </summary>
        public static string TypeName
        {
            get { return "ToolLiquidD7_65Description"; }
        }

        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
        {
            // Reads the DriverModelObject attribute declared on this class, excluding inherited
            // ones, by reflection on each call. The [0] index relies on the attribute declared
            // above.
            get { return typeof(ToolLiquidD7_65).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // All getters below work the same way: they call TryGetValue with an exact key and
                // an out variable of the property's type. They return null when the call reports
                // false, so a missing attribute never throws here.
                if (TryGetValue("Volume", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Length has its own key, separate from NeedleLength and InstrumentLength, and
                // none of these is calculated from another.
                if (TryGetValue("Length", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public string Type
        {
            get
            {
                
                string returnValue;
                // Returned as raw text, with no check against a fixed set of values.
                if (TryGetValue("Type", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity NeedleLength
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                if (TryGetValue("NeedleLength", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationLeftHead
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector returnValue;
                // A missing calibration vector gives null. The left and right heads are looked up
                // independently.
                if (TryGetValue("CalibrationLeftHead", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector CalibrationRightHead
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector returnValue;
                if (TryGetValue("CalibrationRightHead", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public int? ReferencePointIdLeftHead
        {
            get
            {
                
                int returnValue;
                // The int found by TryGetValue is widened to int?. If the key is missing the
                // result is null, not 0, so an absent id stays distinguishable from id 0.
                if (TryGetValue("ReferencePointIdLeftHead", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public int? ReferencePointIdRightHead
        {
            get
            {
                
                int returnValue;
                if (TryGetValue("ReferencePointIdRightHead", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public string Location
        {
            get
            {
                
                string returnValue;
                // Location and DisplayLocation are separate keys, so one can be null while the
                // other has text.
                if (TryGetValue("Location", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public string DisplayLocation
        {
            get
            {
                
                string returnValue;
                if (TryGetValue("DisplayLocation", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MountingPlateThickness
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Quantity is a reference type, so the failed-lookup path can return null
                // directly.
                if (TryGetValue("MountingPlateThickness", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public int? ToolMapId
        {
            get
            {
                
                int returnValue;
                if (TryGetValue("ToolMapId", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public int? CouplingCount
        {
            get
            {
                
                int returnValue;
                // No bounds are applied: whatever integer the store yields, including 0, is
                // returned.
                if (TryGetValue("CouplingCount", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public string Gauge
        {
            get
            {
                
                string returnValue;
                if (TryGetValue("Gauge", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ScaleLength
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                if (TryGetValue("ScaleLength", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public string PointStyle
        {
            get
            {
                
                string returnValue;
                // PointStyle is plain text, and no enum wrapper exists for it here.
                if (TryGetValue("PointStyle", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        /// <summary>
        /// Wrapper for `NeedleGuideType` to access value as an Enum.
        /// </summary>
        /// <value>`NeedleGuideType` value.</value>
        /// <remarks>This property is read-only! If you want to set attribute
        /// value, please use (method/indexer) of base class.</remarks>
        public NeedleGuideTypeOptions NeedleGuideType_Enum 
        { 
            // Parses the text of NeedleGuideType into the enum. For example, a stored 3 becomes
            // "3" and then FoilCutter. A value with no member here, such as 1001, parses to an
            // unnamed enum value. A null NeedleGuideType makes Enum.Parse throw ArgumentException.
            get { return (NeedleGuideTypeOptions)System.Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); }
        }

        /// <summary>
        /// Enumeration for all possible values for `NeedleGuideType` attribute.
        /// </summary>
        public enum NeedleGuideTypeOptions : int
        {
            /// <summary>NotSpecified</summary>
            NotSpecified = 0,
            /// <summary>Magn10or20mL</summary>
            Magn10or20mL = 1,
            /// <summary>Magn2mL</summary>
            Magn2mL = 2,
            /// <summary>FoilCutter</summary>
            FoilCutter = 3,
            /// <summary>NonMagn2mL</summary>
            NonMagn2mL = 4,
        }

        /// <summary>
        /// This is the source value for NeedleGuideType_Enum. The members map 0 to 4 in ascending
        /// order: NotSpecified, Magn10or20mL, Magn2mL, FoilCutter and NonMagn2mL.
        /// </summary>
        public int? NeedleGuideType
        {
            get
            {
                
                int returnValue;
                if (TryGetValue("NeedleGuideType", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.IModuleReference SyringeType
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // Yields an IModuleReference rather than a name string, so the caller must follow
                // the reference to reach the syringe definition.
                if (TryGetValue("SyringeType", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity InstrumentLength
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Returns null when the InstrumentLength key is not found, in the same way as the
                // other Quantity getters.
                if (TryGetValue("InstrumentLength", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }
    }
}
