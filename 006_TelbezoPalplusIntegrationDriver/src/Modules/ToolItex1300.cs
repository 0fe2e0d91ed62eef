namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// A module description created for ToolItex1300Description
    /// 
    ///
    ///
    ///
    /// ToolItex1300 description
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolItex1300Description")]
    public class ToolItex1300 : DynamicModule, IToolItex
    {
        /// <summary>
        /// Prevents a default instance of the ToolItex1300 class from being created.
        /// </summary>
        internal ToolItex1300()
        {
        }

        /// <summary>
        /// Gets the type name of the ToolItex1300
        /// </summary>
        public static string TypeName => "ToolItex1300Description";

        /// <summary>
        /// Gets the Metadata of an object
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(ToolItex1300).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Gets the NeedleLength value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity NeedleLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // NeedleLength is a property of this tool alone; ToolGeneric has no such value.
                if (this.TryGetValue<Quantity>("NeedleLength", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Volume value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Volume of the Manifold
        /// </para>
        /// </summary>
        public Quantity Volume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("Volume", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Length value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Length of the Manifold
        /// </para>
        /// </summary>
        public Quantity Length
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("Length", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Type value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public string Type
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("Type", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the CalibrationLeftHead value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public EuclideanVector CalibrationLeftHead
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value;
                if (this.TryGetValue<EuclideanVector>("CalibrationLeftHead", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the CalibrationRightHead value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public EuclideanVector CalibrationRightHead
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value;
                if (this.TryGetValue<EuclideanVector>("CalibrationRightHead", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the ReferencePointIdLeftHead value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public int? ReferencePointIdLeftHead
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("ReferencePointIdLeftHead", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the ReferencePointIdRightHead value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public int? ReferencePointIdRightHead
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("ReferencePointIdRightHead", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Location value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public string Location
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("Location", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DisplayLocation value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public string DisplayLocation
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("DisplayLocation", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the MountingPlateThickness value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity MountingPlateThickness
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("MountingPlateThickness", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the ToolMapId value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public int? ToolMapId
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("ToolMapId", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the CouplingCount value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public int? CouplingCount
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("CouplingCount", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Gauge value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public string Gauge
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("Gauge", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the ScaleLength value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity ScaleLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("ScaleLength", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the PointStyle value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>PointStyle description from Palplus: </b>
        /// <br/>
        /// Physical shape of syringe tip
        /// </para>
        /// </summary>
        public string PointStyle
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("PointStyle", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the NeedleGuideType value as enum element.
        /// <para>
        /// <b>EnumProperty description from Palplus: </b>
        /// <br/>
        /// Type of needle guide.
        /// </para>
        /// </summary>
        public NeedleGuideTypeOptions NeedleGuideType_Enum
        {
            get
            {
                // Same conversion as ToolGeneric: a stored 2 yields Magn2mL, while an empty value
                // makes Enum.Parse throw ArgumentException. This enum has no member 5, so the
                // number 5, which names Generic in ToolGeneric's own enum, parses here to an
                // unnamed value. The two enums are separate nested types and cannot be cast into
                // each other by name.
                return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString());
            }
        }

        /// <summary>
        /// Gets the NeedleGuideType value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public int? NeedleGuideType
        {
            get
            {
                int value;
                // This raw int? is the only way to tell "not set" apart from NotSpecified (0);
                // NeedleGuideType_Enum throws on the first and returns NotSpecified only when a 0
                // is stored.
                if (this.TryGetValue<int>("NeedleGuideType", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the FanState value as enum element.
        /// <para>
        /// <b>EnumProperty description from Palplus: </b>
        /// <br/>
        /// State of tool fans. <br/>
        /// Maps to tool configuration property Fan State.<br/>
        /// 
        /// </para>
        /// </summary>
        public FanStateOptions FanState_Enum
        {
            get
            {
                // The stored number maps straight onto FanStateOptions: 0 is Off, 1 is HalfSpeed,
                // 2 is FullSpeed. Any other number parses to an unnamed value, and an empty
                // FanState makes Enum.Parse throw ArgumentException instead of falling back to
                // Off.
                return (FanStateOptions)Enum.Parse(typeof(FanStateOptions), this.FanState.ToString());
            }
        }

        /// <summary>
        /// Gets the FanState value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public int? FanState
        {
            get
            {
                int value;
                // Kept as a raw int? so that callers can test whether the value is set before they
                // touch FanState_Enum, which throws when it is empty.
                if (this.TryGetValue<int>("FanState", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the SyringeType value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public IModuleReference SyringeType
        {
            get
            {
                IModuleReference value;
                // This points at the syringe module by reference rather than holding its values;
                // SyringeTypeLiquidD7_57 is one class that describes such values.
                if (this.TryGetValue<IModuleReference>("SyringeType", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the InstrumentLength value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Quantity description from Palplus: </b>
        /// <br/>
        /// Instrument Length
        /// </para>
        /// </summary>
        public Quantity InstrumentLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("InstrumentLength", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// The FanState possible values.
        /// <para>
        /// <b>Enum description from Palplus: </b>
        /// <br/>
        /// States of tool fans.<br/>
        /// 
        /// </para>
        /// </summary>
        public enum FanStateOptions
        {
            /// <summary>
            /// The option 'Off'
            /// </summary>
            Off = 0,

            /// <summary>
            /// The option 'Half Speed'
            /// </summary>
            HalfSpeed = 1,

            /// <summary>
            /// The option 'Full Speed'
            /// </summary>
            FullSpeed = 2 
        }

        /// <summary>
        /// The NeedleGuideType possible values.
        /// <para>
        /// <b>Enum description from Palplus: </b>
        /// <br/>
        /// List of possible needle guide
        /// 
        /// </para>
        /// </summary>
        public enum NeedleGuideTypeOptions
        {
            /// <summary>
            /// The Not Specified option
            /// </summary>
            NotSpecified = 0,

            /// <summary>
            /// The option 'Magn 10 or 20mL'
            /// </summary>
            Magn10or20mL = 1,

            /// <summary>
            /// The option 'Magn 2mL'
            /// </summary>
            Magn2mL = 2,

            /// <summary>
            /// The option 'Foil cutter'
            /// </summary>
            FoilCutter = 3,

            /// <summary>
            /// The option 'Non Magn 2mL'
            /// </summary>
            NonMagn2mL = 4 
        } 
    }
}
