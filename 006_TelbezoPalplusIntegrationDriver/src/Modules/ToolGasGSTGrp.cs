/*
 * Exposes the attributes of one dynamic driver module as typed, read-only properties on top of the
 * inherited DynamicModule store. Each getter passes a fixed string key to the base TryGetValue and
 * returns what it yields, or null when the lookup reports failure. Nothing is cached, so every
 * read goes back to the store. NeedleGuideType_Enum and Status_Enum go one step further and parse
 * the integer attributes into the nested enums. The class attribute, TypeName and Metadata all
 * carry or return the same description key, which ties the class to its model definition.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The second argument is the description key under which the class is registered as a
    /// DynamicModule. TypeName returns the identical literal, so a change here has to be repeated
    /// there.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.DynamicModule, "ToolGasGSTGrpDescription")]
    public class ToolGasGSTGrp : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, Telbezo.Palplus.Integration.Driver.Modules.IToolGSTGripper, Telbezo.Palplus.Integration.Driver.Modules.IToolGas, Telbezo.Palplus.Integration.Driver.Modules.IPurgeable
    {
        /// <summary>
        /// Being internal, the constructor lets only code in this assembly create instances. It
        /// stores nothing, because all values live in the inherited attribute store.
        /// </summary>
        internal ToolGasGSTGrp()
        {
        }

        /// <summary>
        /// Static, so callers can get the description key without an instance. It must stay equal
        /// to the string in the class attribute above.
        /// </summary>
        public static string TypeName
        {
            get { return "ToolGasGSTGrpDescription"; }
        }

        private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
        {
            // Each access repeats the reflection lookup for the DriverModelObject attribute
            // declared directly on this class, skipping inherited ones. The [0] index depends on
            // that attribute being present on the class declaration.
            get { return typeof(ToolGasGSTGrp).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
        }

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Length
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.Entities.Quantity returnValue;
                // Every getter in the class follows this shape. The out variable has the
                // property's own type, and the key must match the attribute name exactly as the
                // model defines it. A failed lookup gives null rather than an exception.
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
                // Returning null compiles only because Quantity is a reference type, so a null
                // Volume marks a failed lookup. Volume and Length are read separately and are not
                // derived from each other.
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
                // Type is plain text. No enum wrapper checks it, so whatever string the store
                // yields is passed through unchanged.
                if (TryGetValue("Type", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        public Telbezo.Palplus.Integration.Driver.IModuleReference SyringeHeaterReference
        {
            get
            {
                
                Telbezo.Palplus.Integration.Driver.IModuleReference returnValue;
                // Returns the IModuleReference exactly as the store yields it. Resolving it to the
                // module it refers to is left to the caller.
                if (TryGetValue("SyringeHeaterReference", out returnValue))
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
                // NeedleLength, Length and InstrumentLength are three separate keys, and no getter
                // combines them.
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
                // The left-head and right-head calibrations are separate EuclideanVector
                // attributes. Either can be found without the other, and each missing one comes
                // back as null.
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
                // For integer attributes the out variable is a plain int, which is widened to int?
                // on success. A missing attribute therefore gives null, not 0, so callers can tell
                // a missing id from id 0.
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
                // Looked up independently of the left-head id, and the two ids are not compared
                // with each other.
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
                // DisplayLocation has its own key and is not computed from Location, so the two
                // values can differ.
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
                // Like the other int? getters, this returns null rather than a default number when
                // the key is missing.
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
                // The count is returned as stored. No range check is applied here, so zero or
                // negative values reach the caller as they are.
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
                // Gauge stays text and is not parsed into a number.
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
            // Enum.Parse works on the text form of the nullable integer. For example, a stored
            // 1001 becomes "1001" and parses to Gripper6mm. A number without a member, such as 5,
            // still parses, to an unnamed enum value. When NeedleGuideType is null, the text has
            // no number and Enum.Parse throws ArgumentException instead of returning NotSpecified.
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
        /// This is the raw number behind NeedleGuideType_Enum. The known values are 0, 1, 2, 1001
        /// and 1002, and each member's meaning comes from its number, not its position: Magn2mL = 2
        /// is declared before Magn10or20mL = 1.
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
                // SyringeType comes back as an IModuleReference, typed like SyringeHeaterReference
                // rather than like the string Type attribute.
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
                // ReleaseBurstForce, ReleaseBurstDuration and ReleaseForce are three independent
                // quantities. The getters neither check their units nor relate force to duration.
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
                // Like the other Quantity getters, this returns null when the ReleaseForce key is
                // not found.
                if (TryGetValue("ReleaseForce", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }

        /// <summary>
        /// Gives names to the Status integer: 0 Unknown, 1 Release, 2 Grip. It can be declared
        /// ahead of Status_Enum because member order inside a C# class has no effect.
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
        /// Wrapper for `Status` to access value as an Enum.
        /// </summary>
        /// <value>`Status` value.</value>
        /// <remarks>This property is read-only! If you want to set attribute
        /// value, please use (method/indexer) of base class.</remarks>
        public StatusOptions Status_Enum 
        { 
            // Works like NeedleGuideType_Enum. A stored Status of 2 becomes "2" and parses to
            // Grip. With no Status attribute the parse throws rather than giving Unknown.
            get { return (StatusOptions)System.Enum.Parse(typeof(StatusOptions), Status.ToString()); }
        }

        public int? Status
        {
            get
            {
                
                int returnValue;
                // Null here means the attribute is missing, while a stored 0 is a real value that
                // Status_Enum maps to Unknown.
                if (TryGetValue("Status", out returnValue))
                {
                    return returnValue;
                }

                return null;
            }
        }
    }
}
