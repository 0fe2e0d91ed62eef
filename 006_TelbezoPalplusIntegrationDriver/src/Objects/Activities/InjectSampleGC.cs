namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    using Entities = Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Driver proxy activity for the model object "InjectSampleGC".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "InjectSampleGC")]
    public class InjectSampleGC : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="InjectSampleGC" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public InjectSampleGC(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="InjectSampleGC" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal InjectSampleGC(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="InjectSampleGC" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public InjectSampleGC()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "InjectSampleGC" from the attribute.
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets a reference to the DriverModelObject attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Reflection runs on every access.
            get
            {
                // Indexing [0] throws IndexOutOfRangeException if the attribute is missing.
                return typeof(InjectSampleGC).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the injector.
        /// </summary>
        public IModuleReference Injector
        {
            // Injector and InjectedSignal are separate module references. Either may be null when
            // unset.
            get
            {
                IModuleReference value;
                // The key "Injector" must match the model property name.
                if (TryGetValue("Injector", out value))
                {
                    return value;
                }

                return default(IModuleReference);
            }

            set
            {
                this["Injector"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the injectedSignal.
        /// </summary>
        public IModuleReference InjectedSignal
        {
            // InjectedSignal works together with InjectedSignalMode below, which selects one of
            // the enum options.
            get
            {
                IModuleReference value;
                if (TryGetValue("InjectedSignal", out value))
                {
                    return value;
                }

                return default(IModuleReference);
            }

            set
            {
                this["InjectedSignal"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the penetrationDepth.
        /// </summary>
        public Entities.Quantity PenetrationDepth
        {
            // The penetration, volume, flow, delay and wait parameters are all Quantity values,
            // each stored under its own key.
            get
            {
                Entities.Quantity value;
                // The key "PenetrationDepth" differs from PenetrateObject's "Depth", so values do
                // not carry over between the two activities.
                if (TryGetValue("PenetrationDepth", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["PenetrationDepth"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the penetrationSpeed.
        /// </summary>
        public Entities.Quantity PenetrationSpeed
        {
            get
            {
                Entities.Quantity value;
                if (TryGetValue("PenetrationSpeed", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["PenetrationSpeed"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        public Entities.Quantity Volume
        {
            // Volume and FlowRate use the same key names as in the syringe activities, but each
            // activity stores its own values.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("Volume", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["Volume"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the flowRate.
        /// </summary>
        public Entities.Quantity FlowRate
        {
            get
            {
                Entities.Quantity value;
                if (TryGetValue("FlowRate", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["FlowRate"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the preDelay.
        /// </summary>
        public Entities.Quantity PreDelay
        {
            // PreDelay and PostDelay are independent of each other. Null means not set.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("PreDelay", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["PreDelay"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the postDelay.
        /// </summary>
        public Entities.Quantity PostDelay
        {
            get
            {
                Entities.Quantity value;
                if (TryGetValue("PostDelay", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["PostDelay"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the waitTime.
        /// </summary>
        public Entities.Quantity WaitTime
        {
            // WaitTime, TimerTolerance, Timer and WaitTimer are each stored under separate keys.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("WaitTime", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["WaitTime"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the timerTolerance.
        /// </summary>
        public Entities.Quantity TimerTolerance
        {
            // The key here is "TimerTolerance", not "Tolerance" as in WaitForTimer.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("TimerTolerance", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["TimerTolerance"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public int? Timer
        {
            // The timer number is nullable, so null means unset and 0 is a real timer.
            get
            {
                int value;
                if (TryGetValue("Timer", out value))
                {
                    return value;
                }

                return default(int?);
            }

            set
            {
                this["Timer"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the waitTimer.
        /// </summary>
        public int? WaitTimer
        {
            // WaitTimer is a second timer number, separate from Timer.
            get
            {
                int value;
                if (TryGetValue("WaitTimer", out value))
                {
                    return value;
                }

                return default(int?);
            }

            set
            {
                this["WaitTimer"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the injectedSignalMode as enum option.
        /// </summary>
        public InjectedSignalModeOptions InjectedSignalMode_Enum
        {
            // This is a typed view over the integer InjectedSignalMode property.
            get
            {
                // If InjectedSignalMode is null, ToString gives "" and Enum.Parse throws
                // ArgumentException. A number that is not defined, for example 5, parses without
                // error into an undefined enum value.
                return ((InjectedSignalModeOptions) System.Enum.Parse(typeof(InjectedSignalModeOptions), this.InjectedSignalMode.ToString()));
            }
            set
            {
                // Stores the enum's numeric value, for example PlungerUp becomes 1. The enum
                // numbers must therefore stay aligned with the model's integers.
                this.InjectedSignalMode = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the injectedSignalMode.
        /// </summary>
        public int? InjectedSignalMode
        {
            // This is the raw stored integer. It is 0 to 2 for the defined options, or null when
            // unset.
            get
            {
                int value;
                // The key "InjectedSignalMode" must match the model property name.
                if (TryGetValue("InjectedSignalMode", out value))
                {
                    return value;
                }

                // A null here makes the _Enum getter throw.
                return default(int?);
            }

            set
            {
                this["InjectedSignalMode"] = value;
            }
        }

        /// <summary>
        /// Defined enum options for property "InjectedSignalMode".
        /// </summary>
        public enum InjectedSignalModeOptions
        {
            /// <summary>
            /// Option "PreInject".
            /// </summary>
            PreInject = 0,

            /// <summary>
            /// Option "PlungerUp".
            /// </summary>
            PlungerUp = 1,

            /// <summary>
            /// Option "PlungerDown".
            /// </summary>
            PlungerDown = 2
        }
    }
}
