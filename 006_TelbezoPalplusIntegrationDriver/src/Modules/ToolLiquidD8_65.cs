/*
 * Maps the stored attributes of one dynamic driver module onto typed, read-only properties over
 * the inherited DynamicModule store. Every getter asks the base TryGetValue for one exact key and
 * passes back the value or, when the lookup fails, null. No value is kept between reads.
 * NeedleGuideType_Enum adds a parse step that turns the integer NeedleGuideType into
 * NeedleGuideTypeOptions. The class attribute and TypeName hold the same description key.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The description key that registers this DynamicModule. It must match the TypeName literal
    /// below.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.DynamicModule, "ToolLiquidD8_65Description")]
    public class ToolLiquidD8_65 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IToolLiquid
    {
        /// <summary>
        /// Internal, so instances are created only within this assembly. There are no fields to
        /// initialise, because data comes from the base store.
        /// </summary>
        internal ToolLiquidD8_65()
        {
        }

        /// <summary>
        /// Static access to the description key. It has to equal the string in the class attribute.
        /// </summary>
        public static string TypeName
        {
            get { return "ToolLiquidD8_65Description"; }
        }

        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
        {
            // A fresh reflection lookup on each call, limited to attributes declared on this class
            // itself. Element [0] is the DriverModelObject attribute shown on the class.
            get { return typeof(ToolLiquidD8_65).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Lookup pattern shared by every getter: TryGetValue with a fixed key, with the
                // found value returned and null otherwise. Keys must match the model's attribute
                // names character for character.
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
                // Type is handed back as raw text, and nothing maps it to an enum.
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
                // Each head has its own calibration key, and neither vector is computed from the
                // other.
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
                // On success the plain int is widened to int?. A missing key yields null rather
                // than 0, keeping "no id" apart from id 0.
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
                // DisplayLocation is fetched on its own key rather than formatted from Location.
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
                // Null when ToolMapId is absent, rather than a default number.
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
                // Returned without range checks, so any stored integer, zero included, reaches the
                // caller.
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
                // Gauge is kept as a string, not a number.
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
            // Enum.Parse reads the nullable's text form. A stored 4 becomes "4" and parses to
            // NonMagn2mL, while an undefined number such as 9 still parses, to an unnamed value.
            // When NeedleGuideType is null, the parse throws ArgumentException rather than
            // yielding NotSpecified.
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
        /// Supplies the integer parsed by NeedleGuideType_Enum. The defined members cover 0 through
        /// 4.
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
                // Returned as an IModuleReference, not a name, so it has to be followed to reach
                // the syringe type it refers to.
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
                // As with the other Quantity getters, a missing InstrumentLength gives null.
                if (TryGetValue("InstrumentLength", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }
    }
}
