#pragma warning disable 1591

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Activity class for the "MoveNeedleGuide" entry. The attribute placed here is the one
    /// Metadata fetches by reflection, so TypeName depends on this attribute rather than on the C#
    /// class name.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveNeedleGuide")]
    public class MoveNeedleGuide : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="MoveNeedleGuide"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal MoveNeedleGuide(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an object through ActivityData's parameterless constructor, which is called
        /// implicitly. The internal constructor above is the one to use when an ActivityData
        /// already exists and only a typed view of it is wanted.
        /// </summary>
        public MoveNeedleGuide()
        {
        }

        /// <summary>
        /// Static, so the name is available without creating or wrapping an instance. Each read
        /// goes through Metadata and so repeats the reflection lookup.
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Looks up the ModelObjectAttribute by reflection. Passing false for inherit limits the
        /// search to attributes declared on this class, so any on ActivityData are not seen, and
        /// element 0 is the single one declared above. If that attribute were removed, the array
        /// would be empty and indexing it would throw IndexOutOfRangeException.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // The as cast yields null instead of throwing when an element is not a
                // ModelObjectAttribute. The filter argument already restricts the array to that
                // type, so the element here is one.
                return typeof(MoveNeedleGuide).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Double parameter under the key "Movement". A new accessor is made on every get and is
        /// given this instance as its owner, so no accessor is stored in the object.
        /// </summary>
        public ParameterAccessor<double> Movement
        {
            get { return new ParameterAccessor<double>(this, "Movement"); }
        }

        /// <summary>
        /// Keyed "AccelerationFactor". MovePlunger has "Speed" in this slot, and that is the only
        /// key that differs between the two classes.
        /// </summary>
        public ParameterAccessor<double> AccelerationFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationFactor"); }
        }

        /// <summary>
        /// Bool keyed "IsRelativeMovement". The generic argument is bool here, while Movement and
        /// AccelerationFactor use double.
        /// </summary>
        public ParameterAccessor<bool> IsRelativeMovement
        {
            get { return new ParameterAccessor<bool>(this, "IsRelativeMovement"); }
        }
    }

    /// <summary>
    /// Activity class for "MovePlunger". It has the same three keys as MoveNeedleGuide, except that
    /// its second double is "Speed".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MovePlunger")]
    public class MovePlunger : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="MovePlunger"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal MovePlunger(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Parameterless constructor for a fresh object. The internal constructor above instead
        /// hands an existing ActivityData to the base constructor.
        /// </summary>
        public MovePlunger()
        {
        }

        /// <summary>
        /// Reads the Name of the attribute on MovePlunger, not the one on MoveNeedleGuide, because
        /// each class's Metadata names its own type in typeof.
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(MovePlunger).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Same "Movement" key string that MoveNeedleGuide uses. Each accessor is built with its
        /// own instance as this.
        /// </summary>
        public ParameterAccessor<double> Movement
        {
            get { return new ParameterAccessor<double>(this, "Movement"); }
        }

        /// <summary>
        /// Double keyed "Speed". CheckStirrerUtility and CheckVortexMixerUtility use the same key.
        /// </summary>
        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        /// <summary>
        /// Same key and value type as the matching property in MoveNeedleGuide.
        /// </summary>
        public ParameterAccessor<bool> IsRelativeMovement
        {
            get { return new ParameterAccessor<bool>(this, "IsRelativeMovement"); }
        }
    }

    /// <summary>
    /// Activity class for "PushObject". Its four parameters use three value types: a
    /// MachineObjectReference, an int and two doubles.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PushObject")]
    public class PushObject : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="PushObject"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal PushObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public PushObject()
        {
        }

        /// <summary>
        /// Resolves through this class's own Metadata, which names typeof(PushObject). If this
        /// block were copied into a new class without changing the typeof, the new TypeName would
        /// report PushObject's attribute.
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(PushObject).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// MachineObjectReference parameter under "Target". Several classes below use the same key,
        /// while the later utility and tool classes use "machineObject" instead.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Int parameter keyed "Index". The generic argument int fixes the value type the accessor
        /// works with.
        /// </summary>
        public ParameterAccessor<int> Index
        {
            get { return new ParameterAccessor<int>(this, "Index"); }
        }

        /// <summary>
        /// Double keyed "Force". This key appears only in this class.
        /// </summary>
        public ParameterAccessor<double> Force
        {
            get { return new ParameterAccessor<double>(this, "Force"); }
        }

        /// <summary>
        /// Double keyed "SearchDistance". This key appears only in this class.
        /// </summary>
        public ParameterAccessor<double> SearchDistance
        {
            get { return new ParameterAccessor<double>(this, "SearchDistance"); }
        }
    }

    /// <summary>
    /// Activity class for "CalibrateTemperature". It holds a target plus four doubles whose keys
    /// form two numbered sets, nominal and actual, ending in 1 and 2.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CalibrateTemperature")]
    public class CalibrateTemperature : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="CalibrateTemperature"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal CalibrateTemperature(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CalibrateTemperature()
        {
        }

        /// <summary>
        /// Static name lookup through Metadata. Like every TypeName in this file it caches nothing,
        /// so each read calls GetCustomAttributes again.
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(CalibrateTemperature).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// The temperature keys differ only in their trailing digit, so "NominalTemperature1" and
        /// "NominalTemperature2" are separate parameters. A wrong digit in a key reaches the other
        /// set.
        /// </summary>
        public ParameterAccessor<double> NominalTemperature1
        {
            get { return new ParameterAccessor<double>(this, "NominalTemperature1"); }
        }

        /// <summary>
        /// Actual-value key with digit 1, the counterpart by name of NominalTemperature1.
        /// </summary>
        public ParameterAccessor<double> ActualTemperature1
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature1"); }
        }

        /// <summary>
        /// Nominal key with digit 2.
        /// </summary>
        public ParameterAccessor<double> NominalTemperature2
        {
            get { return new ParameterAccessor<double>(this, "NominalTemperature2"); }
        }

        /// <summary>
        /// Actual key with digit 2. The four double properties are independent; nothing in this
        /// class checks or relates their values.
        /// </summary>
        public ParameterAccessor<double> ActualTemperature2
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature2"); }
        }
    }

    /// <summary>
    /// Activity class for "ResetToFactoryTemperatureCalibration". It holds only a target reference
    /// and, unlike CalibrateTemperature, carries no temperature keys.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetToFactoryTemperatureCalibration")]
    public class ResetToFactoryTemperatureCalibration : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ResetToFactoryTemperatureCalibration"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ResetToFactoryTemperatureCalibration(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetToFactoryTemperatureCalibration()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ResetToFactoryTemperatureCalibration).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// MachineObjectReference under "Target", the same key and type as in CalibrateTemperature.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }

    /// <summary>
    /// Activity class for "SetCalibrationTemperature". It holds a target and one int key.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetCalibrationTemperature")]
    public class SetCalibrationTemperature : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="SetCalibrationTemperature"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal SetCalibrationTemperature(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public SetCalibrationTemperature()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(SetCalibrationTemperature).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Int keyed "CalibrationPoint". Nothing in this class limits its range.
        /// </summary>
        public ParameterAccessor<int> CalibrationPoint
        {
            get { return new ParameterAccessor<int>(this, "CalibrationPoint"); }
        }
    }

    /// <summary>
    /// Activity class for "GLSSetGrabObject". It holds a bool "Reset" and three doubles for grab
    /// and retract distances, with no target reference.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSSetGrabObject")]
    public class GLSSetGrabObject : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="GLSSetGrabObject"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal GLSSetGrabObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GLSSetGrabObject()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GLSSetGrabObject).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Bool keyed "Reset", a key shared by the GLS and GST grab and release classes.
        /// </summary>
        public ParameterAccessor<bool> Reset
        {
            get { return new ParameterAccessor<bool>(this, "Reset"); }
        }

        /// <summary>
        /// "GrabDistance" double. GSTSetGrabObject uses the same key.
        /// </summary>
        public ParameterAccessor<double> GrabDistance
        {
            get { return new ParameterAccessor<double>(this, "GrabDistance"); }
        }

        /// <summary>
        /// "RetractDistanceBefore" appears only in the two grab classes, not in the release ones.
        /// </summary>
        public ParameterAccessor<double> RetractDistanceBefore
        {
            get { return new ParameterAccessor<double>(this, "RetractDistanceBefore"); }
        }

        /// <summary>
        /// "RetractDistanceAfter" appears in all four GLS and GST grab and release classes.
        /// </summary>
        public ParameterAccessor<double> RetractDistanceAfter
        {
            get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); }
        }
    }

    /// <summary>
    /// Activity class for "GLSSetReleaseObject". Its two keys, "Reset" and "RetractDistanceAfter",
    /// are a subset of those in GLSSetGrabObject.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSSetReleaseObject")]
    public class GLSSetReleaseObject : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="GLSSetReleaseObject"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal GLSSetReleaseObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GLSSetReleaseObject()
        {
        }

        /// <summary>
        /// Reads GLSSetReleaseObject's own attribute, because Metadata below names this type in
        /// typeof.
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GLSSetReleaseObject).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<bool> Reset
        {
            get { return new ParameterAccessor<bool>(this, "Reset"); }
        }

        /// <summary>
        /// Same key and type as the matching property in GLSSetGrabObject, but this accessor is
        /// bound to this instance.
        /// </summary>
        public ParameterAccessor<double> RetractDistanceAfter
        {
            get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); }
        }
    }

    /// <summary>
    /// Activity class for "GLSSetLinerState". It holds a target reference and a bool keyed
    /// "Capped".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSSetLinerState")]
    public class GLSSetLinerState : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="GLSSetLinerState"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal GLSSetLinerState(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GLSSetLinerState()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GLSSetLinerState).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Bool keyed "Capped". No other class in this file uses this key.
        /// </summary>
        public ParameterAccessor<bool> Capped
        {
            get { return new ParameterAccessor<bool>(this, "Capped"); }
        }
    }

    /// <summary>
    /// Activity class for "GLSIsLinerCapped". It exposes only "Target" and, unlike
    /// GLSSetLinerState, no "Capped" key.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSIsLinerCapped")]
    public class GLSIsLinerCapped : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="GLSIsLinerCapped"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal GLSIsLinerCapped(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GLSIsLinerCapped()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GLSIsLinerCapped).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }

    /// <summary>
    /// Activity class for "GSTSetGrabObject". It has the four GLSSetGrabObject keys plus
    /// "GrabSpeed" and "MagnetDelay", six parameters in all.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTSetGrabObject")]
    public class GSTSetGrabObject : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="GSTSetGrabObject"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal GSTSetGrabObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GSTSetGrabObject()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GSTSetGrabObject).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<bool> Reset
        {
            get { return new ParameterAccessor<bool>(this, "Reset"); }
        }

        public ParameterAccessor<double> GrabDistance
        {
            get { return new ParameterAccessor<double>(this, "GrabDistance"); }
        }

        /// <summary>
        /// Double keyed "GrabSpeed". This key appears only in this class.
        /// </summary>
        public ParameterAccessor<double> GrabSpeed
        {
            get { return new ParameterAccessor<double>(this, "GrabSpeed"); }
        }

        public ParameterAccessor<double> RetractDistanceBefore
        {
            get { return new ParameterAccessor<double>(this, "RetractDistanceBefore"); }
        }

        public ParameterAccessor<double> RetractDistanceAfter
        {
            get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); }
        }

        /// <summary>
        /// Double keyed "MagnetDelay". GSTSetReleaseObject shares this key, and the GLS classes do
        /// not use it.
        /// </summary>
        public ParameterAccessor<double> MagnetDelay
        {
            get { return new ParameterAccessor<double>(this, "MagnetDelay"); }
        }
    }

    /// <summary>
    /// Activity class for "GSTSetReleaseObject". It has GLSSetReleaseObject's two keys plus
    /// "MagnetDelay".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GSTSetReleaseObject")]
    public class GSTSetReleaseObject : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="GSTSetReleaseObject"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal GSTSetReleaseObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public GSTSetReleaseObject()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(GSTSetReleaseObject).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<bool> Reset
        {
            get { return new ParameterAccessor<bool>(this, "Reset"); }
        }

        public ParameterAccessor<double> RetractDistanceAfter
        {
            get { return new ParameterAccessor<double>(this, "RetractDistanceAfter"); }
        }

        /// <summary>
        /// Same key as in GSTSetGrabObject. Each class builds its own accessor against its own
        /// instance.
        /// </summary>
        public ParameterAccessor<double> MagnetDelay
        {
            get { return new ParameterAccessor<double>(this, "MagnetDelay"); }
        }
    }

    /// <summary>
    /// Activity class for "HomeOcInjector". Like the two Home classes after it, its only parameter
    /// is a MachineObjectReference under "Target".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "HomeOcInjector")]
    public class HomeOcInjector : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="HomeOcInjector"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal HomeOcInjector(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeOcInjector()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(HomeOcInjector).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }
    
    /// <summary>
    /// Same shape as HomeOcInjector. Only the attribute string and the typeof in Metadata differ,
    /// and that typeof must name this class for TypeName to read this class's attribute.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "HomeVortexMixer")]
    public class HomeVortexMixer : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="HomeVortexMixer"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal HomeVortexMixer(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeVortexMixer()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(HomeVortexMixer).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }

    /// <summary>
    /// Third class whose only key is "Target", registered as "HomeValveDrive".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "HomeValveDrive")]
    public class HomeValveDrive : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="HomeValveDrive"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal HomeValveDrive(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public HomeValveDrive()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(HomeValveDrive).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
    }

    /// <summary>
    /// Activity class for "EnableParkstation", with no parameter properties at all. Beyond
    /// ActivityData it adds only the two constructors and the TypeName lookup.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "EnableParkstation")]
    public class EnableParkstation : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="EnableParkstation"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal EnableParkstation(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public EnableParkstation()
        {
        }

        /// <summary>
        /// With no parameters, this name is the only member that tells the class apart from the
        /// other parameterless classes below.
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(EnableParkstation).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }
    }

    /// <summary>
    /// Another class without parameter properties, registered as "ResetVolatileObjects".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetVolatileObjects")]
    public class ResetVolatileObjects : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ResetVolatileObjects"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ResetVolatileObjects(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetVolatileObjects()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ResetVolatileObjects).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }
    }

    /// <summary>
    /// Activity class for "ResetOcInjector", with no parameters. HomeOcInjector, by contrast,
    /// carries a "Target" key.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetOcInjector")]
    public class ResetOcInjector : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ResetOcInjector"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ResetOcInjector(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetOcInjector()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ResetOcInjector).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }
    }

    /// <summary>
    /// Activity class for "ResetStack", with no parameter properties.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetStack")]
    public class ResetStack : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ResetStack"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ResetStack(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetStack()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ResetStack).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }
    }

    /// <summary>
    /// Activity class for "ResetLcTool", with no parameter properties.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetLcTool")]
    public class ResetLcTool : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ResetLcTool"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ResetLcTool(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetLcTool()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ResetLcTool).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }
    }

    /// <summary>
    /// Last of the six classes in this file with no parameter properties, registered as
    /// "ResetDilutor".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetDilutor")]
    public class ResetDilutor : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ResetDilutor"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ResetDilutor(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ResetDilutor()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ResetDilutor).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }
    }

    /// <summary>
    /// Activity class for "CheckSlotPositionUtility", with two MachineObjectReference parameters.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CheckSlotPositionUtility")]
    public class CheckSlotPositionUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="CheckSlotPositionUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal CheckSlotPositionUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CheckSlotPositionUtility()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(CheckSlotPositionUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // The key passed is "machineObject", starting in lowercase although the property is
            // MachineObject. The property name plays no part in which key reaches the accessor.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            // Lowercase key "robotArm" behind the RobotArm property.
            get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }
    }
    
    /// <summary>
    /// Activity class for "ChangeToolUtility". Its two reference keys differ in case:
    /// "machineObject" starts lowercase and "Tool" is capitalised.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ChangeToolUtility")]
    public class ChangeToolUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ChangeToolUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ChangeToolUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ChangeToolUtility()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ChangeToolUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<MachineObjectReference> Tool
        {
            // Key "Tool" starts with a capital, unlike "machineObject" above. Changing the case of
            // either key changes the string handed to the accessor.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Tool"); }
        }
    }
    
    /// <summary>
    /// Same two keys as CheckSlotPositionUtility, "machineObject" and "robotArm", registered as
    /// "SelectToolUtility".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SelectToolUtility")]
    public class SelectToolUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="SelectToolUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal SelectToolUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public SelectToolUtility()
        {
        }

        /// <summary>
        /// Reads SelectToolUtility's own attribute, even though its parameters match those of
        /// CheckSlotPositionUtility and ParkToolUtility.
        /// </summary>
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(SelectToolUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }
    }
        
    /// <summary>
    /// Third class with the "machineObject" and "robotArm" pair, registered as "ParkToolUtility".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ParkToolUtility")]
    public class ParkToolUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ParkToolUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ParkToolUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ParkToolUtility()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ParkToolUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }
    }

    /// <summary>
    /// Activity class for "ScanBarcodeUtility". It holds "machineObject" plus a double keyed
    /// "Duration".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ScanBarcodeUtility")]
    public class ScanBarcodeUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="ScanBarcodeUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal ScanBarcodeUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public ScanBarcodeUtility()
        {
        }
        
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ScanBarcodeUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        /// <summary>
        /// Double keyed "Duration", the same key PurgeSyringeUtility uses.
        /// </summary>
        public ParameterAccessor<double> Duration
        {
            get { return new ParameterAccessor<double>(this, "Duration"); }
        }
    }

    /// <summary>
    /// Activity class for "MountManuallyTool", with only the lowercase "machineObject" key.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MountManuallyTool")]
    public class MountManuallyTool : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="MountManuallyTool"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal MountManuallyTool(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public MountManuallyTool()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(MountManuallyTool).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }

    /// <summary>
    /// Same single key as MountManuallyTool. The two differ only in the attribute string and in the
    /// type named by Metadata.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "UnmountManuallyTool")]
    public class UnmountManuallyTool : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="UnmountManuallyTool"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal UnmountManuallyTool(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public UnmountManuallyTool()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(UnmountManuallyTool).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }

    /// <summary>
    /// Activity class for "CheckStirrerUtility", with three parameters: a string "Option", a double
    /// "Speed" and "machineObject".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CheckStirrerUtility")]
    public class CheckStirrerUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="CheckStirrerUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal CheckStirrerUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CheckStirrerUtility()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(CheckStirrerUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// String-typed parameter keyed "Option". CheckVortexMixerUtility has the only other string
        /// parameter in this file.
        /// </summary>
        public ParameterAccessor<string> Option
        {
            get { return new ParameterAccessor<string>(this, "Option"); }
        }

        /// <summary>
        /// "Speed" double, the same key as in MovePlunger.
        /// </summary>
        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }

    /// <summary>
    /// Same three keys and value types as CheckStirrerUtility, registered as
    /// "CheckVortexMixerUtility".
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CheckVortexMixerUtility")]
    public class CheckVortexMixerUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="CheckVortexMixerUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal CheckVortexMixerUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public CheckVortexMixerUtility()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(CheckVortexMixerUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<string> Option
        {
            get { return new ParameterAccessor<string>(this, "Option"); }
        }

        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }

    /// <summary>
    /// Activity class for "PurgeSyringeUtility". It holds a "Duration" double and the lowercase
    /// "machineObject" reference.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PurgeSyringeUtility")]
    public class PurgeSyringeUtility : ActivityData
    {
        /// <summary>Initializes a new instance of the <see cref="PurgeSyringeUtility"/> class.</summary>
        /// <param name="dataObject">The data object.</param>
        internal PurgeSyringeUtility(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public PurgeSyringeUtility()
        {
        }

        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return typeof(PurgeSyringeUtility).GetCustomAttributes(
                    typeof(ModelObjectAttribute),
                    false)[0] as ModelObjectAttribute;
            }
        }

        public ParameterAccessor<double> Duration
        {
            get { return new ParameterAccessor<double>(this, "Duration"); }
        }

        /// <summary>
        /// Lowercase "machineObject" key, as in the other utility and manual tool classes above.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
    }
}
