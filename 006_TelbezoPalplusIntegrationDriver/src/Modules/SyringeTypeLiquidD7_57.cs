namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// A module description created for SyringeTypeLiquidD7_57Description
    /// 
    ///
    ///
    ///
    /// SyringeTypeLiquidD7_57 description
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "SyringeTypeLiquidD7_57Description")]
    public class SyringeTypeLiquidD7_57 : DynamicModule
    {
        /// <summary>
        /// Prevents a default instance of the SyringeTypeLiquidD7_57 class from being created.
        /// </summary>
        internal SyringeTypeLiquidD7_57()
        {
        }

        /// <summary>
        /// Gets the type name of the SyringeTypeLiquidD7_57
        /// </summary>
        public static string TypeName => "SyringeTypeLiquidD7_57Description";

        /// <summary>
        /// Gets the Metadata of an object
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(SyringeTypeLiquidD7_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Gets the IsImmutable value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public bool? IsImmutable
        {
            get
            {
                bool value;
                // Null is kept apart from false, so an unknown state cannot be read as "may be
                // changed".
                if (this.TryGetValue<bool>("IsImmutable", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the IsEmbeddedResource value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public bool? IsEmbeddedResource
        {
            get
            {
                bool value;
                if (this.TryGetValue<bool>("IsEmbeddedResource", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the SyringeVolume value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity SyringeVolume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // This is the syringe volume, a separate key from the manifold Volume found on the
                // tool modules.
                if (this.TryGetValue<Quantity>("SyringeVolume", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the NeedleLength value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity NeedleLength
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("NeedleLength", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the PointStyle value or null if not assigned. This property can return with null if assertion fails for the value.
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
        /// Gets the PlungerTip value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public string PlungerTip
        {
            get
            {
                string value;
                if (this.TryGetValue<string>("PlungerTip", out value))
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
        /// Gets the NeedleOutDia value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity NeedleOutDia
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // The outer and inner diameters are separate keys, and either one may be null
                // while the other is set.
                if (this.TryGetValue<Quantity>("NeedleOutDia", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the NeedleInnerDia value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity NeedleInnerDia
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("NeedleInnerDia", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the PenDepthMax value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity PenDepthMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // The Max and Def pairs below are read one by one, and this getter does not check
                // that a default lies within its maximum.
                if (this.TryGetValue<Quantity>("PenDepthMax", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the PenVelMax value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity PenVelMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("PenVelMax", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the PenVelDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity PenVelDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("PenVelDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the PenForceMax value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity PenForceMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("PenForceMax", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the BottomSense value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public bool? BottomSense
        {
            get
            {
                bool value;
                // Null is kept apart from false, so "bottom sensing off" and "not set" remain
                // different answers.
                if (this.TryGetValue<bool>("BottomSense", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the AspirateMax value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity AspirateMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // Max and Def are separate stored values; none of these getters compares
                // AspirateDef against AspirateMax.
                if (this.TryGetValue<Quantity>("AspirateMax", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the AspirateDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity AspirateDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("AspirateDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the AspirateAccDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity AspirateAccDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("AspirateAccDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the AspirateDelayDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity AspirateDelayDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("AspirateDelayDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DispenseMax value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DispenseMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // Same pattern as the aspirate values: the maximum and the default are read
                // independently, and each may be null by itself.
                if (this.TryGetValue<Quantity>("DispenseMax", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DispenseDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DispenseDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DispenseDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DispenseAccDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DispenseAccDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DispenseAccDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the DispenseDelayDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity DispenseDelayDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("DispenseDelayDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the FillStrokesAspMax value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity FillStrokesAspMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // Stored as a Quantity, unlike FillStrokesCountDef, which is a plain int?.
                if (this.TryGetValue<Quantity>("FillStrokesAspMax", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the FillStrokesAspDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity FillStrokesAspDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("FillStrokesAspDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the FillStrokesDispMax value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity FillStrokesDispMax
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("FillStrokesDispMax", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the FillStrokesDispDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity FillStrokesDispDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Quantity>("FillStrokesDispDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the FillStrokesCountDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public int? FillStrokesCountDef
        {
            get
            {
                int value;
                // A plain count with no unit: a stored 0 comes back as 0, and null means not set.
                if (this.TryGetValue<int>("FillStrokesCountDef", out value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the FillStrokesVolDef value or null if not assigned. This property can return with null if assertion fails for the value.
        /// </summary>
        public Quantity FillStrokesVolDef
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                // This is read on its own and is not computed from the stroke count or the syringe
                // volume.
                if (this.TryGetValue<Quantity>("FillStrokesVolDef", out value))
                {
                    return value;
                }

                return null;
            }
        }
    }
}
