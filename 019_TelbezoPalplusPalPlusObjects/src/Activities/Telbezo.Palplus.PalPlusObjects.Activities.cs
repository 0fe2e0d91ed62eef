namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using System;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base;
    using System.Xml.Serialization;

    /// <summary>
    /// Is used to transport a vial to its home position in the vial magazine. Optionally an object can be put on its home position and the drawer gets closed.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "TransportVialHome" )]
    public class TransportVialHome : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal TransportVialHome( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of TransportVialHome.
        /// </summary>
        public TransportVialHome() : base() { }

        /// <summary>
        /// Gets the type name of TransportVialHome.
        /// </summary>
        public static string TypeName
        {
            // The name comes from the ModelObject attribute string "TransportVialHome", not from
            // the class identifier. Renaming the class leaves TypeName unchanged, while editing
            // the attribute string changes the name used to identify this activity.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Each read runs the attribute lookup again through reflection, because nothing stores the
        /// result between calls.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] assumes the ModelObject attribute is present on this exact type.
                // Removing it makes every TypeName read throw IndexOutOfRangeException. Passing
                // false for inherit means an attribute on ActivityData is never consulted.
                return (ModelObjectAttribute)typeof( TransportVialHome ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Selects the vial to return. The first vial of this type that has not yet been returned will be selected.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Vial { get { return new ParameterAccessor<MachineObjectReference>(this, "Vial"); } }

        /// <summary>
        /// Determines whether the opened drawer should have an object placed on it in order to close it again.
        /// </summary>
        public ParameterAccessor<Boolean> LeaveObject { get { return new ParameterAccessor<Boolean>(this, "LeaveObject"); } }

        /// <summary>
        /// Determines whether drawer should be left open to speed up subsequent vial loading.
        /// </summary>
        public ParameterAccessor<Boolean> LeaveDrawerOpen { get { return new ParameterAccessor<Boolean>(this, "LeaveDrawerOpen"); } }

    }

    /// <summary>
    /// Starts a syringe purge. The purge will continue until the StopPurgeSyringe activity has been issued.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "StartPurgeSyringe" )]
    public class StartPurgeSyringe : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal StartPurgeSyringe( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of StartPurgeSyringe.
        /// </summary>
        public StartPurgeSyringe() : base() { }

        /// <summary>
        /// Gets the type name of StartPurgeSyringe.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "StartPurgeSyringe". It is independent of the
            // class name.
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // This throws if the ModelObject attribute is removed from StartPurgeSyringe,
                // because element 0 of an empty array is read.
                return (ModelObjectAttribute)typeof( StartPurgeSyringe ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Timeout in seconds ; lowered by TimeOffset in PalObject
        /// </summary>
        public ParameterAccessor<Int32> Timer { get { return new ParameterAccessor<Int32>(this, "Timer"); } }

    }

    /// <summary>
    /// Stops a syringe purge previously started using StartPurgeSyringe.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "StopPurgeSyringe" )]
    public class StopPurgeSyringe : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal StopPurgeSyringe( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of StopPurgeSyringe.
        /// </summary>
        public StopPurgeSyringe() : base() { }

        /// <summary>
        /// Gets the type name of StopPurgeSyringe.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "StopPurgeSyringe".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The same rule applies here: the ModelObject attribute on StopPurgeSyringe must
                // stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( StopPurgeSyringe ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Purges Volume uL of liquid after the standard TimeOffset. This has to be significantly smaller than the half of the capacity of the syringe
        /// </summary>
        public ParameterAccessor<Double> Volume { get { return new ParameterAccessor<Double>(this, "Volume"); } }

    }

    /// <summary>
    /// Let the needle lay on the table surface or inside a vial
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "LeaveObject" )]
    public class LeaveObject : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal LeaveObject( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of LeaveObject.
        /// </summary>
        public LeaveObject() : base() { }

        /// <summary>
        /// Gets the type name of LeaveObject.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "LeaveObject". The activity name coincides with
            // the LeaveObject Boolean parameter key on TransportVialHome, but the two are looked
            // up through different mechanisms.
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute is required on LeaveObject itself, since inherited
                // attributes are not searched.
                return (ModelObjectAttribute)typeof( LeaveObject ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Distance to strip off the tip [in mm].
        /// </summary>
        public ParameterAccessor<Double> StripDistance { get { return new ParameterAccessor<Double>(this, "StripDistance"); } }

        /// <summary>
        /// Determines wether drawer should be left open [true] to speed up subsequent vial loading.
        /// </summary>
        public ParameterAccessor<Boolean> LeaveDrawerOpen { get { return new ParameterAccessor<Boolean>(this, "LeaveDrawerOpen"); } }

        /// <summary>
        /// Determines wether the object should be swiped off the needle [true]
        /// </summary>
        public ParameterAccessor<Boolean> WipeOff { get { return new ParameterAccessor<Boolean>(this, "WipeOff"); } }

    }

    /// <summary>
    /// Moves the needle up and down on the spot, dispensing or pulling up some volume.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "FillingStrokes" )]
    public class FillingStrokes : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal FillingStrokes( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of FillingStrokes.
        /// </summary>
        public FillingStrokes() : base() { }

        /// <summary>
        /// Gets the type name of FillingStrokes.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "FillingStrokes".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute is required on FillingStrokes, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( FillingStrokes ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Volume of liquid to transfer. This is measured in µl,
        /// </summary>
        public ParameterAccessor<Double> Volume { get { return new ParameterAccessor<Double>(this, "Volume"); } }

        /// <summary>
        /// Flow rate of liquid when taking up volume [µl/s]
        /// </summary>
        public ParameterAccessor<Double> AspirateFlowRate { get { return new ParameterAccessor<Double>(this, "AspirateFlowRate"); } }

        /// <summary>
        /// Flow rate of liquid when dispensing volume [µl/s]
        /// </summary>
        public ParameterAccessor<Double> DispenseFlowRate { get { return new ParameterAccessor<Double>(this, "DispenseFlowRate"); } }

        /// <summary>
        /// Delay between pulling up volume and moving the needle [in s]
        /// </summary>
        public ParameterAccessor<Double> PullupDelay { get { return new ParameterAccessor<Double>(this, "PullupDelay"); } }

        /// <summary>
        /// Delay between dispensing volume and moving the needle [in s]
        /// </summary>
        public ParameterAccessor<Double> DispenseDelay { get { return new ParameterAccessor<Double>(this, "DispenseDelay"); } }

        /// <summary>
        /// Number of strokes [non-negative count]
        /// </summary>
        public ParameterAccessor<Int32> Count { get { return new ParameterAccessor<Int32>(this, "Count"); } }

    }

    /// <summary>
    /// Lowers the needle until the bottom of a vial is detected
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "PenetrateWithBottomSense" )]
    public class PenetrateWithBottomSense : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal PenetrateWithBottomSense( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of PenetrateWithBottomSense.
        /// </summary>
        public PenetrateWithBottomSense() : base() { }

        /// <summary>
        /// Gets the type name of PenetrateWithBottomSense.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "PenetrateWithBottomSense".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute is required on PenetrateWithBottomSense, or this
                // indexing throws.
                return (ModelObjectAttribute)typeof( PenetrateWithBottomSense ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Identifies the vial or tray on which the needle tip will auto-align.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }

        /// <summary>
        /// In case of a tray as target this determines the well index to penetrate; [NonNegativeNumber, nested(this.Target is Tray)]
        /// </summary>
        public ParameterAccessor<Int32> Index { get { return new ParameterAccessor<Int32>(this, "Index"); } }

        /// <summary>
        /// Needle tip height relative to the bottom of the vial. Positive values are above the vial bottom
        /// </summary>
        public ParameterAccessor<Double> HeightFromBottom { get { return new ParameterAccessor<Double>(this, "HeightFromBottom"); } }

        /// <summary>
        /// Speed in millimeters per second.
        /// </summary>
        public ParameterAccessor<Double> Speed { get { return new ParameterAccessor<Double>(this, "Speed"); } }

        /// <summary>
        /// Maximum distance to search for the bottom
        /// </summary>
        public ParameterAccessor<Double> SearchDistance { get { return new ParameterAccessor<Double>(this, "SearchDistance"); } }

        /// <summary>
        /// Detection current [mA]
        /// </summary>
        public ParameterAccessor<Double> DetectionCurrent { get { return new ParameterAccessor<Double>(this, "DetectionCurrent"); } }

    }


    /// <summary>
    /// Lowers the needle until a defined force is reached
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "PenetrateWithConstForce" )]
    public class PenetrateWithConstForce : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal PenetrateWithConstForce( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of PenetrateWithConstForce.
        /// </summary>
        public PenetrateWithConstForce() : base() { }

        /// <summary>
        /// Gets the type name of PenetrateWithConstForce.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "PenetrateWithConstForce".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute is required on PenetrateWithConstForce, or this
                // indexing throws.
                return (ModelObjectAttribute)typeof( PenetrateWithConstForce ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Identifies the vial or tray on which the needle tip will auto-align.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }

        /// <summary>
        /// In case of a tray as target this determines the well index to approach;  [NonNegativeNumber, nested(this.Target is Tray)]
        /// </summary>
        public ParameterAccessor<Int32> Index { get { return new ParameterAccessor<Int32>(this, "Index"); } }

    }

    /// <summary>
    /// Starts the agitation of the fiber, moves to object if target is set, penetrates to fiber penetration depth and starts the timer
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "StartSpmeAdsorb" )]
    public class StartSpmeAdsorb : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal StartSpmeAdsorb( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of StartSpmeAdsorb.
        /// </summary>
        public StartSpmeAdsorb() : base() { }

        /// <summary>
        /// Gets the type name of StartSpmeAdsorb.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "StartSpmeAdsorb".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute is required on StartSpmeAdsorb, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( StartSpmeAdsorb ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Algo defines the vial or tray to which the needle should be moved before adsorbing
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }

        /// <summary>
        /// In case of a tray as target this determines the well index to penetrate; [NonNegativeNumber, nested(this.Target is Tray)]
        /// </summary>
        public ParameterAccessor<Int32> Index { get { return new ParameterAccessor<Int32>(this, "Index"); } }

        /// <summary>
        /// The speed at which the needle is lowered [in mm/s].
        /// </summary>
        public ParameterAccessor<Double> PenetrationSpeed { get { return new ParameterAccessor<Double>(this, "PenetrationSpeed"); } }

        /// <summary>
        /// FiberPenetrationDepth
        /// </summary>
        public ParameterAccessor<Double> FiberPenetrationDepth { get { return new ParameterAccessor<Double>(this, "FiberPenetrationDepth"); } }

        /// <summary>
        /// Agitation of the SpmeFiber in the aspirated vial to speed up diffusion necessary for quantitative measurements
        /// </summary>
        public ParameterAccessor<Boolean> DoAgitation { get { return new ParameterAccessor<Boolean>(this, "DoAgitation"); } }

    }

    /// <summary>
    /// This activity carries no parameters. Only its name, "StopSpmeAdsorb", identifies it.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "StopSpmeAdsorb" )]
    public class StopSpmeAdsorb : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal StopSpmeAdsorb( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of StopSpmeAdsorb.
        /// </summary>
        public StopSpmeAdsorb() : base() { }

        /// <summary>
        /// Gets the type name of StopSpmeAdsorb.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "StopSpmeAdsorb".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on StopSpmeAdsorb must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( StopSpmeAdsorb ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

    }

    /// <summary>
    /// This activity has no parameters and is identified only by the name "StopSpmeDesorb".
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "StopSpmeDesorb" )]
    public class StopSpmeDesorb : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal StopSpmeDesorb( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of StopSpmeDesorb.
        /// </summary>
        public StopSpmeDesorb() : base() { }

        /// <summary>
        /// Gets the type name of StopSpmeDesorb.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "StopSpmeDesorb".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on StopSpmeDesorb must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( StopSpmeDesorb ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

    }

    /// <summary>
    /// This activity has no parameters and is identified only by the name "StopSpmeInject".
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "StopSpmeInject" )]
    public class StopSpmeInject : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal StopSpmeInject( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of StopSpmeInject.
        /// </summary>
        public StopSpmeInject() : base() { }

        /// <summary>
        /// Gets the type name of StopSpmeInject.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "StopSpmeInject".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on StopSpmeInject must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( StopSpmeInject ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

    }
    /// <summary>
    /// This activity has no parameters and is identified only by the name "ResetAfterSample".
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "ResetAfterSample" )]
    public class ResetAfterSample : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal ResetAfterSample( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of ResetAfterSample.
        /// </summary>
        public ResetAfterSample() : base() { }

        /// <summary>
        /// Gets the type name of ResetAfterSample.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "ResetAfterSample".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on ResetAfterSample must stay, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( ResetAfterSample ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }
    }

    /// <summary>
    /// Applies internal pressure
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "ApplyPressure" )]
    public class ApplyPressure : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal ApplyPressure( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of ApplyPressure.
        /// </summary>
        public ApplyPressure() : base() { }

        /// <summary>
        /// Gets the type name of ApplyPressure.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "ApplyPressure".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on ApplyPressure must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( ApplyPressure ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Target is the object to pressurize. PenetrationDepth, PenetrationSpeed and LeaveObject
        /// below apply only when it is set.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }

        /// <summary>
        /// This is the duration of pressurizing, stored as a Double under the key "PressurizeTime".
        /// </summary>
        public ParameterAccessor<Double> PressurizeTime { get { return new ParameterAccessor<Double>(this, "PressurizeTime"); } }

        /// <summary>
        /// Needle Depth to which the vial has to be penetrated. Only when target is set.
        /// </summary>
        public ParameterAccessor<Double> PenetrationDepth { get { return new ParameterAccessor<Double>(this, "PenetrationDepth"); } }

        /// <summary>
        /// Speed in millimeters per second. Only when target is set.
        /// </summary>
        public ParameterAccessor<Double> PenetrationSpeed { get { return new ParameterAccessor<Double>(this, "PenetrationSpeed"); } }

        /// <summary>
        /// Necessary when target is set
        /// </summary>
        public ParameterAccessor<Boolean> LeaveObject { get { return new ParameterAccessor<Boolean>(this, "LeaveObject"); } }

    }

    /// <summary>
    /// Homes the x-Axis of the gantry.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "HomeXAxis" )]
    public class HomeXAxis : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal HomeXAxis( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of HomeXAxis.
        /// </summary>
        public HomeXAxis() : base() { }

        /// <summary>
        /// Gets the type name of HomeXAxis.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "HomeXAxis".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on HomeXAxis must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( HomeXAxis ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// The X-Axis position to move to after it was homed.
        /// </summary>
        public ParameterAccessor<Double> HomePosition { get { return new ParameterAccessor<Double>(this, "HomePosition"); } }

        /// <summary>
        /// Defines if the tolerance to edge, that the controller uses should be temporary decreased while doing idx
        /// </summary>
        public ParameterAccessor<Boolean> IdxToEdgeTolerance { get { return new ParameterAccessor<Boolean>(this, "IdxToEdgeTolerance"); } }

    }

    /// <summary>
    /// Homes the y-Axis of the gantry.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "HomeYAxis" )]
    public class HomeYAxis : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal HomeYAxis( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of HomeYAxis.
        /// </summary>
        public HomeYAxis() : base() { }

        /// <summary>
        /// Gets the type name of HomeYAxis.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "HomeYAxis".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on HomeYAxis must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( HomeYAxis ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Defines if the tolerance to edge, that the controller uses should be temporary decreased while doing idx
        /// </summary>
        public ParameterAccessor<Boolean> IdxToEdgeTolerance { get { return new ParameterAccessor<Boolean>(this, "IdxToEdgeTolerance"); } }

    }

    /// <summary>
    /// Homes the z-axis of the gantry.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "HomeZAxis" )]
    public class HomeZAxis : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal HomeZAxis( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of HomeZAxis.
        /// </summary>
        public HomeZAxis() : base() { }

        /// <summary>
        /// Gets the type name of HomeZAxis.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "HomeZAxis".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on HomeZAxis must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( HomeZAxis ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Defines if the tolerance to edge, that the controller uses should be temporary decreased while doing idx
        /// </summary>
        public ParameterAccessor<Boolean> IdxToEdgeTolerance { get { return new ParameterAccessor<Boolean>(this, "IdxToEdgeTolerance"); } }

    }

    /// <summary>
    /// Lifts the needle guide into the home position. This has to happen before switching tool with a tool adapter!
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "HomeNeedleGuide" )]
    public class HomeNeedleGuide : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal HomeNeedleGuide( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of HomeNeedleGuide.
        /// </summary>
        public HomeNeedleGuide() : base() { }

        /// <summary>
        /// Gets the type name of HomeNeedleGuide.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "HomeNeedleGuide".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on HomeNeedleGuide must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( HomeNeedleGuide ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Defines if the tolerance to edge, that the controller uses should be temporary decreased while doing idx
        /// </summary>
        public ParameterAccessor<Boolean> IdxToEdgeTolerance { get { return new ParameterAccessor<Boolean>(this, "IdxToEdgeTolerance"); } }

    }

    /// <summary>
    /// Lowers the needle guide into the working position.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "LowerNeedleGuide" )]
    public class LowerNeedleGuide : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal LowerNeedleGuide( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of LowerNeedleGuide.
        /// </summary>
        public LowerNeedleGuide() : base() { }

        /// <summary>
        /// Gets the type name of LowerNeedleGuide.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "LowerNeedleGuide". The activity has no
            // parameters.
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on LowerNeedleGuide must stay, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( LowerNeedleGuide ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }
    }

    /// <summary>
    /// Retracts the needle guide into its home position.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "RetractNeedleGuide" )]
    public class RetractNeedleGuide : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal RetractNeedleGuide( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of RetractNeedleGuide.
        /// </summary>
        public RetractNeedleGuide() : base() { }

        /// <summary>
        /// Gets the type name of RetractNeedleGuide.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "RetractNeedleGuide".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on RetractNeedleGuide must stay, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( RetractNeedleGuide ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Retractdistance within the plunger axis, used to compensate a plunger end position, too deep within the syringe
        /// </summary>
        public ParameterAccessor<Double> Distance { get { return new ParameterAccessor<Double>(this, "Distance"); } }

    }

    /// <summary>
    /// Puts the plunger within the defined reference air slug position and runs idx to measure where is the plungers end position.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "HomePlunger" )]
    public class HomePlunger : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal HomePlunger( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of HomePlunger.
        /// </summary>
        public HomePlunger() : base() { }

        /// <summary>
        /// Gets the type name of HomePlunger.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "HomePlunger". The activity has no parameters.
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on HomePlunger must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( HomePlunger ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

    }

    /// <summary>
    /// This activity is identified by the name "ReferencePlunger". Its only parameter is
    /// PlungerMounted.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "ReferencePlunger" )]
    public class ReferencePlunger : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal ReferencePlunger( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of ReferencePlunger.
        /// </summary>
        public ReferencePlunger() : base() { }

        /// <summary>
        /// Gets the type name of ReferencePlunger.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "ReferencePlunger".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on ReferencePlunger must stay, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( ReferencePlunger ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// flag to tell that is been mounted again to the syringe... after doing this activity, air slug will be set to 0
        /// </summary>
        public ParameterAccessor<Boolean> PlungerMounted { get { return new ParameterAccessor<Boolean>(this, "PlungerMounted"); } }

    }

    /// <summary>
    /// Lowers the needle into a vial for a fixed time.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "PurgeVial" )]
    public class PurgeVial : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal PurgeVial( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of PurgeVial.
        /// </summary>
        public PurgeVial() : base() { }

        /// <summary>
        /// Gets the type name of PurgeVial.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "PurgeVial".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on PurgeVial must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( PurgeVial ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// This is the vial the needle is lowered into for the purge.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }

        /// <summary>
        /// This is the fixed time the needle stays in the vial, stored as a Double under the key
        /// "PurgeTime".
        /// </summary>
        public ParameterAccessor<Double> PurgeTime { get { return new ParameterAccessor<Double>(this, "PurgeTime"); } }

        /// <summary>
        /// This is the depth the needle is lowered into the Target vial.
        /// </summary>
        public ParameterAccessor<Double> PenetrationDepth { get { return new ParameterAccessor<Double>(this, "PenetrationDepth"); } }

    }

    /// <summary>
    /// Prefills the needle with a defined volume.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "PreFillSyringe" )]
    public class PreFillSyringe : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal PreFillSyringe( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of PreFillSyringe.
        /// </summary>
        public PreFillSyringe() : base() { }

        /// <summary>
        /// Gets the type name of PreFillSyringe.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "PreFillSyringe".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on PreFillSyringe must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( PreFillSyringe ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// This is the defined volume to prefill, stored as a Double under the key "Volume".
        /// </summary>
        public ParameterAccessor<Double> Volume { get { return new ParameterAccessor<Double>(this, "Volume"); } }

    }

    /// <summary>
    /// Lowers the toolAdapter depending on tool and target
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "PenetrateObjectWithToolAdapter" )]
    public class PenetrateObjectWithToolAdapter : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal PenetrateObjectWithToolAdapter( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of PenetrateObjectWithToolAdapter.
        /// </summary>
        public PenetrateObjectWithToolAdapter() : base() { }

        /// <summary>
        /// Gets the type name of PenetrateObjectWithToolAdapter.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "PenetrateObjectWithToolAdapter".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on PenetrateObjectWithToolAdapter must stay, or this
                // indexing throws.
                return (ModelObjectAttribute)typeof( PenetrateObjectWithToolAdapter ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Identifies the object
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target { get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); } }

        /// <summary>
        /// This is the speed of lowering the tool adapter, stored as a Double under the key
        /// "Speed".
        /// </summary>
        public ParameterAccessor<Double> Speed { get { return new ParameterAccessor<Double>(this, "Speed"); } }

    }

    /// <summary>
    /// This activity schedules the referenced Signal using the Time value. Both are stored as named
    /// parameters.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "SetScheduledSignal" )]
    public class SetScheduledSignal : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal SetScheduledSignal( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of SetScheduledSignal.
        /// </summary>
        public SetScheduledSignal() : base() { }

        /// <summary>
        /// Gets the type name of SetScheduledSignal.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "SetScheduledSignal".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on SetScheduledSignal must stay, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( SetScheduledSignal ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Reference to a signal
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Signal { get { return new ParameterAccessor<MachineObjectReference>(this, "Signal"); } }

        /// <summary>
        /// This is the time value paired with Signal, stored as a Double under the key "Time".
        /// </summary>
        public ParameterAccessor<Double> Time { get { return new ParameterAccessor<Double>(this, "Time"); } }

    }

    /// <summary>
    /// This activity has no parameters and is identified only by the name "MoveToMinRetrHeight".
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "MoveToMinRetrHeight" )]
    public class MoveToMinRetrHeight : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal MoveToMinRetrHeight( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of MoveToMinRetrHeight.
        /// </summary>
        public MoveToMinRetrHeight() : base() { }

        /// <summary>
        /// Gets the type name of MoveToMinRetrHeight.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "MoveToMinRetrHeight".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on MoveToMinRetrHeight must stay, or this indexing
                // throws.
                return (ModelObjectAttribute)typeof( MoveToMinRetrHeight ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }
    }

    /// <summary>
    /// Moves the Gantry to the absolute-given X, Y, Z destination.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "MoveAbsolute" )]
    public class MoveAbsolute : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal MoveAbsolute( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of MoveAbsolute.
        /// </summary>
        public MoveAbsolute() : base() { }

        /// <summary>
        /// Gets the type name of MoveAbsolute.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "MoveAbsolute".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on MoveAbsolute must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( MoveAbsolute ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// The new X-Axis position.
        /// </summary>
        public ParameterAccessor<Double> DestinationX { get { return new ParameterAccessor<Double>(this, "DestinationX"); } }

        /// <summary>
        /// The new Y-Axis position.
        /// </summary>
        public ParameterAccessor<Double> DestinationY { get { return new ParameterAccessor<Double>(this, "DestinationY"); } }

        /// <summary>
        /// The new Z-Axis position.
        /// </summary>
        public ParameterAccessor<Double> DestinationZ { get { return new ParameterAccessor<Double>(this, "DestinationZ"); } }

        /// <summary>
        /// This is an Int32 stored under the key "Part". It is set alongside DestinationX,
        /// DestinationY and DestinationZ.
        /// </summary>
        public ParameterAccessor<Int32> Part { get { return new ParameterAccessor<Int32>(this, "Part"); } }

        /// <summary>
        /// Factor to adjust the axes acceleration.
        /// Is multiplied with BaseAcceleration.
        /// </summary>
        public ParameterAccessor<Double> AccelerationFactor { get { return new ParameterAccessor<Double>(this, "AccelerationFactor"); } }

        /// <summary>
        /// Determines the DrfOption when a non-homed axis is commanded to move (equals enum OSLMoveSafetyILCCools).
        /// </summary>
        public ParameterAccessor<Int32> DrfOption { get { return new ParameterAccessor<Int32>(this, "DrfOption"); } }

        /// <summary>
        /// If set the fast movement mode is used ignoring the obstacle detection.
        /// </summary>
        public ParameterAccessor<Boolean> ForceDirectMovement { get { return new ParameterAccessor<Boolean>(this, "ForceDirectMovement"); } }

    }

    /// <summary>
    /// Moves the gantry relative to an absolute or a movable MachineObject.
    /// All coordinates are required.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "MoveToPosition" )]
    public class MoveToPosition : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal MoveToPosition( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of MoveToPosition.
        /// </summary>
        public MoveToPosition() : base() { }

        /// <summary>
        /// Gets the type name of MoveToPosition.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "MoveToPosition".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on MoveToPosition must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( MoveToPosition ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// The object to move relatively to. The movement is calculated from its reference position, i.e. (X, Y, Z) = (1, 0, 0) moves it 1 mm to the right from the objects refpos coordinates (if movement is relative) or from the gantry refpos coordinates (if object is absolute).
        /// </summary>
        public ParameterAccessor<MachineObjectReference> ReferencePoint { get { return new ParameterAccessor<MachineObjectReference>(this, "ReferencePoint"); } }

        /// <summary>
        /// The X-Axis position to move to.
        /// </summary>
        public ParameterAccessor<Double> MovementX { get { return new ParameterAccessor<Double>(this, "MovementX"); } }

        /// <summary>
        /// The Y-Axis position to move to.
        /// </summary>
        public ParameterAccessor<Double> MovementY { get { return new ParameterAccessor<Double>(this, "MovementY"); } }

        /// <summary>
        /// The Z-Axis position to move to.
        /// </summary>
        public ParameterAccessor<Double> MovementZ { get { return new ParameterAccessor<Double>(this, "MovementZ"); } }

        /// <summary>
        /// A largest expected drift between the objects logical position and its real position return with respect to all axes in mm
        /// </summary>
        public ParameterAccessor<Double> SearchDistance { get { return new ParameterAccessor<Double>(this, "SearchDistance"); } }

        /// <summary>
        /// Factor to adjust the axes acceleration.
        /// Is multiplied with BaseAcceleration.
        /// </summary>
        public ParameterAccessor<Double> AccelerationFactor { get { return new ParameterAccessor<Double>(this, "AccelerationFactor"); } }

        /// <summary>
        /// Determines whether to look for a TouchDown object [True] or a MachineObject [False] to move the needle to
        /// </summary>
        public ParameterAccessor<Boolean> UseTouchDown { get { return new ParameterAccessor<Boolean>(this, "UseTouchDown"); } }

        /// <summary>
        /// If set the fast movement mode is used ignoring the obstacle detection.
        /// </summary>
        public ParameterAccessor<Boolean> ForceDirectMovement { get { return new ParameterAccessor<Boolean>(this, "ForceDirectMovement"); } }

    }

    /// <summary>
    /// Moves the gantry relative to its current position.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "MoveRelative" )]
    public class MoveRelative : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal MoveRelative( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of MoveRelative.
        /// </summary>
        public MoveRelative() : base() { }

        /// <summary>
        /// Gets the type name of MoveRelative.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "MoveRelative".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on MoveRelative must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( MoveRelative ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// The object to move relatively to. The movement is calculated from its reference position, i.e. (X, Y, Z) = (1, 0, 0) moves it 1 mm to the right from the objects refpos coordinates (if movement is relative) or from the gantry refpos coordinates (if object is absolute).
        /// </summary>
        public ParameterAccessor<MachineObjectReference> ReferencePoint { get { return new ParameterAccessor<MachineObjectReference>(this, "ReferencePoint"); } }

        /// <summary>
        /// The X-Axis position to move to.
        /// </summary>
        public ParameterAccessor<Double> MovementX { get { return new ParameterAccessor<Double>(this, "MovementX"); } }

        /// <summary>
        /// The Y-Axis position to move to.
        /// </summary>
        public ParameterAccessor<Double> MovementY { get { return new ParameterAccessor<Double>(this, "MovementY"); } }

        /// <summary>
        /// The Z-Axis position to move to.
        /// </summary>
        public ParameterAccessor<Double> MovementZ { get { return new ParameterAccessor<Double>(this, "MovementZ"); } }

        /// <summary>
        /// Factor to adjust the axes acceleration.
        /// Is multiplied with BaseAcceleration.
        /// </summary>
        public ParameterAccessor<Double> AccelerationFactor { get { return new ParameterAccessor<Double>(this, "AccelerationFactor"); } }

        /// <summary>
        /// Determines the DrfOption when a non-homed axis is commanded to move (equals enum OSLMoveSafetyILCCools).
        /// </summary>
        public ParameterAccessor<Int32> DrfOption { get { return new ParameterAccessor<Int32>(this, "DrfOption"); } }

        /// <summary>
        /// If set the fast movement mode is used ignoring the obstacle detection.
        /// </summary>
        public ParameterAccessor<Boolean> ForceDirectMovement { get { return new ParameterAccessor<Boolean>(this, "ForceDirectMovement"); } }

    }

    /// <summary>
    /// Allows to move by a given distance using a secondary axis without making a homerun and with a torque level decared by a given value.
    /// </summary>
    [ModelObject( ModelObjectType.Activity, "MoveTorqueMode" )]
    public class MoveTorqueMode : ActivityData
    {
        /// <summary>
        /// DO NOT REMOVE - used for (de)serialization
        /// </summary>
        internal MoveTorqueMode( ActivityData dataObject ) : base(dataObject) { }

        /// <summary>
        /// Initializes a new instance of MoveTorqueMode.
        /// </summary>
        public MoveTorqueMode() : base() { }

        /// <summary>
        /// Gets the type name of MoveTorqueMode.
        /// </summary>
        public static string TypeName
        {
            // This returns the attribute string "MoveTorqueMode".
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The ModelObject attribute on MoveTorqueMode must stay, or this indexing throws.
                return (ModelObjectAttribute)typeof( MoveTorqueMode ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0];
            }
        }

        /// <summary>
        /// Axis that will be moved
        /// </summary>
        public ParameterAccessor<Int32> Axis { get { return new ParameterAccessor<Int32>(this, "Axis"); } }

        /// <summary>
        /// Distance to move in mm
        /// </summary>
        public ParameterAccessor<Double> Distance { get { return new ParameterAccessor<Double>(this, "Distance"); } }

        /// <summary>
        /// Can be either zero to default at Secondary_1_torq_current or a valid value accordingly with plunger axis.
        /// </summary>
        public ParameterAccessor<Double> TorqueCurrent { get { return new ParameterAccessor<Double>(this, "TorqueCurrent"); } }

        /// <summary>
        /// Movement Speed
        /// </summary>
        public ParameterAccessor<Double> Speed { get { return new ParameterAccessor<Double>(this, "Speed"); } }

    }
}
