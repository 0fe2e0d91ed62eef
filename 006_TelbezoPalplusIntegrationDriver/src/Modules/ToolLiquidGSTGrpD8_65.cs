/*
 * Presents the attributes of one dynamic driver module as typed, read-only getters backed by the
 * inherited DynamicModule store. Each getter looks up one exact key through the base TryGetValue
 * and returns the value or null, re-reading the store every time. Two wrappers,
 * NeedleGuideType_Enum and Status_Enum, parse the integer attributes into nested enums that
 * include gripper needle guides and grip states. The class attribute and TypeName share one
 * description key, and Metadata reads that attribute back by reflection.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registers the class as a DynamicModule under this description key. The TypeName literal must
    /// stay identical to it.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.DynamicModule, "ToolLiquidGSTGrpD8_65Description")]
    public class ToolLiquidGSTGrpD8_65 : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IToolGSTGripper, Telbezo.Palplus.Integration.Driver.Modules.IToolLiquid
    {
        /// <summary>
        /// Internal, so only this assembly can construct instances. The constructor holds no state
        /// of its own, because every value is read from the base store.
        /// </summary>
        internal ToolLiquidGSTGrpD8_65()
        {
        }

        /// <summary>
        /// Lets callers read the description key without an instance. It must equal the class
        /// attribute string.
        /// </summary>
        public static string TypeName
        {
            get { return "ToolLiquidGSTGrpD8_65Description"; }
        }

        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
        {
            // Reflects over this class only, with inherited attributes excluded, and takes element
            // [0], the DriverModelObject attribute declared above. The lookup is repeated on every
            // access.
            get { return typeof(ToolLiquidGSTGrpD8_65).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Each getter passes an exact key and an out variable of its own type to
                // TryGetValue. It returns the found value, or null when the call reports false.
                if (TryGetValue("Length", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                if (TryGetValue("Volume", out returnValue))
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
                // Plain text, returned without validation against any enum.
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
                // The left-head and right-head vectors are separate keys, and either can be null
                // on its own.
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
                // Widening the found int to int? lets a missing key show up as null instead of 0.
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
                // DisplayLocation is its own attribute and is not built from Location.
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
                // No range check is applied, so zero or negative counts are returned as stored.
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
            // The text of the nullable integer is parsed. A stored 1002 gives "1002" and parses to
            // Gripper9mm, and an undefined number still parses, to an unnamed value. A null
            // NeedleGuideType leaves nothing to parse, and Enum.Parse throws ArgumentException.
            get { return (NeedleGuideTypeOptions)System.Enum.Parse(typeof(NeedleGuideTypeOptions), NeedleGuideType.ToString()); }
        }

        /// <summary>
        /// Enumeration for all possible values for `NeedleGuideType` attribute.
        /// </summary>
        public enum NeedleGuideTypeOptions : int
        {
            /// <summary>NotSpecified</summary>
            NotSpecified = 0,
            /// <summary>Magn2mL</summary>
            Magn2mL = 2,
            /// <summary>Magn10or20mL</summary>
            Magn10or20mL = 1,
            /// <summary>Gripper6mm</summary>
            Gripper6mm = 1001,
            /// <summary>Gripper9mm</summary>
            Gripper9mm = 1002,
        }

        /// <summary>
        /// This is the integer behind NeedleGuideType_Enum, with known values 0, 1, 2, 1001 and
        /// 1002. Magn2mL is declared before Magn10or20mL, but their values, 2 and 1, decide the
        /// mapping, not their order.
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
                // SyringeType is a module reference, so the caller follows it rather than reading
                // a name.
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
                if (TryGetValue("InstrumentLength", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseBurstForce
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // The release burst force, burst duration and release force are read as three
                // unrelated quantities, with no unit checks or cross-checks between them.
                if (TryGetValue("ReleaseBurstForce", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseBurstDuration
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                if (TryGetValue("ReleaseBurstDuration", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ReleaseForce
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Returns null when ReleaseForce is not stored.
                if (TryGetValue("ReleaseForce", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        /// <summary>
        /// Wrapper for `Status` to access value as an Enum.
        /// </summary>
        /// <value>`Status` value.</value>
        /// <remarks>This property is read-only! If you want to set attribute
        /// value, please use (method/indexer) of base class.</remarks>
        public StatusOptions Status_Enum 
        { 
            // Parses the Status text, so a stored 1 becomes "1" and then Release, and 0 maps to
            // Unknown. If Status is null the parse throws instead of giving Unknown.
            get { return (StatusOptions)System.Enum.Parse(typeof(StatusOptions), Status.ToString()); }
        }

        /// <summary>
        /// Enumeration for all possible values for `Status` attribute.
        /// </summary>
        public enum StatusOptions : int
        {
            /// <summary>Unknown</summary>
            Unknown = 0,
            /// <summary>Release</summary>
            Release = 1,
            /// <summary>Grip</summary>
            Grip = 2,
        }

        /// <summary>
        /// Raw value for Status_Enum. Null means the attribute is missing, while 0 is a stored
        /// value.
        /// </summary>
        public int? Status
        {
            get
            {
                
                int returnValue;
                if (TryGetValue("Status", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }
    }
}
