namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// A module description created for ToolGenericDescription
    /// 
    ///
    ///
    ///
    /// ToolGeneric description
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolGenericDescription")]
    public class ToolGeneric : DynamicModule, ITool
    {
        /// <summary>
        /// Prevents a default instance of the ToolGeneric class from being created.
        /// </summary>
        internal ToolGeneric()
        {
        }

        /// <summary>
        /// Gets the type name of the ToolGeneric
        /// </summary>
        public static string TypeName => "ToolGenericDescription";

        /// <summary>
        /// Gets the Metadata of an object
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(ToolGeneric).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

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
                // The type is written out in full here, but it is the same Quantity named in the
                // property signature through the Entities using directive.
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // The key text must match the property name held in the store exactly; renaming
                // the C# property alone does not change which stored value it reads.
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
                // The int read here is wrapped into int? on return, so a stored 0 stays 0 and
                // stays apart from null, which means "not set".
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
        /// Gets the GenericToolType value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public IModuleReference GenericToolType
        {
            get
            {
                IModuleReference value;
                // Returns the reference object as stored. Following it to the module it names is
                // up to the caller, and a null here means no reference is held.
                if (this.TryGetValue<IModuleReference>("GenericToolType", out value))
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
        /// Gets the DriveVParkPosition value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DriveVParkPosition
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DriveVParkPosition", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DriveVIdlePosition value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DriveVIdlePosition
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DriveVIdlePosition", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DriveWParkPosition value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DriveWParkPosition
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DriveWParkPosition", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DriveVHomingCurrent value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DriveVHomingCurrent
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DriveVHomingCurrent", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DriveWHomingCurrent value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DriveWHomingCurrent
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DriveWHomingCurrent", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DriveWHomingDirection value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public bool? DriveWHomingDirection
        {
            get
            {
                bool value;
                // The three states are kept apart: true, false, and null when not set. Do not fold
                // null into false when testing the direction.
                if (this.TryGetValue<bool>("DriveWHomingDirection", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the PlungerPresent value or null if not assigned. This property can return with null if assertion fails for the value.
        /// <para>
        /// <b>Boolean description from Palplus: </b>
        /// <br/>
        /// True if tool does nave a syringe plunger.
        /// </para>
        /// </summary>
        public bool? PlungerPresent
        {
            get
            {
                bool value;
                // Null means the store holds no answer; it does not mean the tool has no plunger.
                if (this.TryGetValue<bool>("PlungerPresent", out value))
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
                // The digits of the stored number, e.g. 3 becomes "3", and Enum.Parse accepts that
                // numeric text and maps it to FoilCutter. A value that is not assigned reads as 0,
                // NotSpecified.
                return (NeedleGuideTypeOptions)Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.GetValueOrDefault().ToString());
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
                // TryGetValue fills value through the out parameter; the getter reads it only when
                // the call returns true, so whatever it holds on failure is never returned.
                if (this.TryGetValue<int>("NeedleGuideType", out value))
                {
                    return value;
                }

                return null;
            }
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
            /// The option 'Generic'
            /// </summary>
            Generic = 5,

            /// <summary>
            /// The option 'Foil cutter'
            /// </summary>
            FoilCutter = 3,

            /// <summary>
            /// The option 'Magn 2mL'
            /// </summary>
            Magn2mL = 2,

            /// <summary>
            /// The option 'Magn 10 or 20mL'
            /// </summary>
            Magn10or20mL = 1,

            /// <summary>
            /// The option 'Non Magn 2mL'
            /// </summary>
            NonMagn2mL = 4 
        } 
    }
}
