using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// <para>This version is used for the D7_57 allingment bores head.</para>
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolLiquidD7_57
        : MachineObjectData, IToolLiquid
    {

        /// <summary>
        /// Typename of the ToolLiquid for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolLiquidD7_57Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolLiquidD7_57(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolLiquid in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolLiquid made off Update Data.</returns>
        public new ToolLiquidD7_57 CreateUpdateObject()
        {
            // The method is declared with new, so it hides the base method rather than overriding
            // it. A caller holding this object as MachineObjectData gets the base result, not a
            // ToolLiquidD7_57. The base copy is turned back into this class so the update object
            // keeps the typed parameter accessors below.
            return base.CreateUpdateObject().ToModelObject<ToolLiquidD7_57>();
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on this class itself, since inherit is false,
        /// so the name comes from this class's TypeName and not from a base type. The [0] index
        /// throws IndexOutOfRangeException if the attribute is removed from the class.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolLiquidD7_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // Every read of this property builds a new accessor bound to this object, and no
            // accessor is cached here. The string key, not the property name, selects the stored
            // parameter, so renaming the property leaves the key unchanged.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            // The left and right keys differ only in their suffix. Swapping the two literals would
            // exchange the heads' calibration values with no compile error, since both are Vector.
            get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
        }
        /// <summary>
        /// Parameter get or set the Reference Point left head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdLeftHead
        {
            // The reference point is held as an Int32 id, not as a Vector like the calibration
            // values above.
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the Reference Point right head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdRightHead
        {
            // Paired with ReferencePointIdLeftHead; the two keys must stay distinct or both
            // properties would read and write one parameter.
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdRightHead"); }
        }

        /// <summary>
        /// Parameter get or set location
        /// </summary>
        public ParameterAccessor<String> Location
        {
            get { return new ParameterAccessor<String>(this, "Location"); }
        }

        /// <summary>
        /// Parameter diplay Location
        /// </summary>
        public ParameterAccessor<String> DisplayLocation
        {
            // This has its own key, separate from Location, so the two are read and written as
            // separate parameters.
            get { return new ParameterAccessor<String>(this, "DisplayLocation"); }
        }

        /// <summary>
        /// Parameter get or set Length amount
        /// </summary>
        public ParameterAccessor<Double> Length
        {
            get { return new ParameterAccessor<Double>(this, "Length"); }
        }

        /// <summary>
        /// Parameter get or set Mounting Plate Thickness
        /// </summary>
        public ParameterAccessor<Double> MountingPlateThickness
        {
            get { return new ParameterAccessor<Double>(this, "MountingPlateThickness"); }
        }

        /// <summary>
        /// Parameter get or set Tool Map Id
        /// </summary>
        public ParameterAccessor<Int32> ToolMapId
        {
            get { return new ParameterAccessor<Int32>(this, "ToolMapId"); }
        }

        /// <summary>
        /// Parameter get or set Coupling Count
        /// </summary>
        public ParameterAccessor<Int32> CouplingCount
        {
            get { return new ParameterAccessor<Int32>(this, "CouplingCount"); }
        }

        /// <summary>
        /// Parameter get of set the Volume of the tool
        /// </summary>
        public ParameterAccessor<Double> Volume
        {
            get { return new ParameterAccessor<Double>(this, "Volume"); }
        }

        /// <summary>
        /// Parameter to get or set the gauge of the tool
        /// </summary>
        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// Parameter to get or set the needle length of tool
        /// </summary>
        public ParameterAccessor<Double> NeedleLength
        {
            // The property is declared with Double and the accessor is built with double; both
            // name System.Double, so the types match.
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        /// <summary>
        /// Parameter to get or set scale length of the tool
        /// </summary>
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        /// <summary>
        /// Parameter to get or set the Point Style of the tool
        /// </summary>
        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        /// <summary>
        /// Parameter to get or set the  Needle Guide Type of the tool
        /// </summary>
        public ParameterAccessor<Int32> NeedleGuideType
        {
            get { return new ParameterAccessor<Int32>(this, "NeedleGuideType"); }
        }

        /// <summary>
        /// Parameter to get or set the Syringe Type of the tool
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            // The only parameter here typed as MachineObjectReference rather than a number or
            // text. Code reading it must handle that type, not an id.
            get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
        }

        /// <summary>
        /// Parameter to get or set the instument Length of tool
        /// </summary>
        public ParameterAccessor<Double> InstrumentLength
        {
            get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
        }
    }

    /// <summary>
    /// <para>This version is used for the D7_85 allingment bores head.</para>
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolLiquidD7_85
        : MachineObjectData, IToolLiquid
    {

        /// <summary>
        /// Typename of the ToolLiquid for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolLiquidD7_85Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolLiquidD7_85(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolLiquid in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolLiquid made off Update Data.</returns>
        public new ToolLiquidD7_85 CreateUpdateObject()
        {
            // Hides the base method with new, like the other tool types. Only a reference typed as
            // ToolLiquidD7_85 reaches this version and gets a typed copy back.
            return base.CreateUpdateObject().ToModelObject<ToolLiquidD7_85>();
        }

        /// <summary>
        /// Takes the attribute from this class only, so it reports ToolLiquidD7_85Description.
        /// Removing the ModelObject attribute makes the [0] index throw.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolLiquidD7_85).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // The key literal is the link to the stored parameter. It matches the key used by
            // every other liquid model, so changing it here alone makes this model differ from the
            // rest.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            // Each access creates a fresh accessor on this instance. Holding one across calls
            // gives no different object than reading the property again would.
            get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
        }
        /// <summary>
        /// Parameter get or set the Reference Point left head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdLeftHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the Reference Point right head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdRightHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdRightHead"); }
        }

        /// <summary>
        /// Parameter get or set location
        /// </summary>
        public ParameterAccessor<String> Location
        {
            get { return new ParameterAccessor<String>(this, "Location"); }
        }

        /// <summary>
        /// Parameter diplay Location
        /// </summary>
        public ParameterAccessor<String> DisplayLocation
        {
            get { return new ParameterAccessor<String>(this, "DisplayLocation"); }
        }

        /// <summary>
        /// Parameter get or set Length amount
        /// </summary>
        public ParameterAccessor<Double> Length
        {
            get { return new ParameterAccessor<Double>(this, "Length"); }
        }

        /// <summary>
        /// Parameter get or set Mounting Plate Thickness
        /// </summary>
        public ParameterAccessor<Double> MountingPlateThickness
        {
            get { return new ParameterAccessor<Double>(this, "MountingPlateThickness"); }
        }

        /// <summary>
        /// Parameter get or set Tool Map Id
        /// </summary>
        public ParameterAccessor<Int32> ToolMapId
        {
            get { return new ParameterAccessor<Int32>(this, "ToolMapId"); }
        }

        /// <summary>
        /// Parameter get or set Coupling Count
        /// </summary>
        public ParameterAccessor<Int32> CouplingCount
        {
            get { return new ParameterAccessor<Int32>(this, "CouplingCount"); }
        }

        /// <summary>
        /// Parameter get of set the Volume of the tool
        /// </summary>
        public ParameterAccessor<Double> Volume
        {
            get { return new ParameterAccessor<Double>(this, "Volume"); }
        }

        /// <summary>
        /// Parameter to get or set the gauge of the tool
        /// </summary>
        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// Parameter to get or set the needle length of tool
        /// </summary>
        public ParameterAccessor<Double> NeedleLength
        {
            // Double and double are the same type, so the declared and constructed accessor types
            // agree.
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        /// <summary>
        /// Parameter to get or set scale length of the tool
        /// </summary>
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        /// <summary>
        /// Parameter to get or set the Point Style of the tool
        /// </summary>
        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        /// <summary>
        /// Parameter to get or set the  Needle Guide Type of the tool
        /// </summary>
        public ParameterAccessor<Int32> NeedleGuideType
        {
            get { return new ParameterAccessor<Int32>(this, "NeedleGuideType"); }
        }

        /// <summary>
        /// Parameter to get or set the Syringe Type of the tool
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            // The value is a MachineObjectReference, unlike the numeric and string parameters
            // around it.
            get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
        }

        /// <summary>
        /// Parameter to get or set the instument Length of tool
        /// </summary>
        public ParameterAccessor<Double> InstrumentLength
        {
            get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
        }
    }

    /// <summary>
    /// <para>This version is used for the D8_57 allingment bores head.</para>
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolLiquidD8_57
        : MachineObjectData, IToolLiquid
    {

        /// <summary>
        /// Typename of the ToolLiquid for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolLiquidD8_57Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolLiquidD8_57(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolLiquid in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolLiquid made off Update Data.</returns>
        public new ToolLiquidD8_57 CreateUpdateObject()
        {
            // Declared new rather than override; a call through a MachineObjectData reference
            // returns the base update data, not a ToolLiquidD8_57.
            return base.CreateUpdateObject().ToModelObject<ToolLiquidD8_57>();
        }

        /// <summary>
        /// inherit is false, so only the attribute written on ToolLiquidD8_57 is found. Without it,
        /// the [0] index throws IndexOutOfRangeException.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolLiquidD8_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // Key strings are shared with the other liquid models. The property name may change
            // freely, but the literal decides which parameter is read or written.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            // Left and right head keys differ only by suffix, and both are Vector, so a mix-up
            // compiles and goes unnoticed.
            get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
        }
        /// <summary>
        /// Parameter get or set the Reference Point left head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdLeftHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the Reference Point right head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdRightHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdRightHead"); }
        }

        /// <summary>
        /// Parameter get or set location
        /// </summary>
        public ParameterAccessor<String> Location
        {
            get { return new ParameterAccessor<String>(this, "Location"); }
        }

        /// <summary>
        /// Parameter diplay Location
        /// </summary>
        public ParameterAccessor<String> DisplayLocation
        {
            get { return new ParameterAccessor<String>(this, "DisplayLocation"); }
        }

        /// <summary>
        /// Parameter get or set Length amount
        /// </summary>
        public ParameterAccessor<Double> Length
        {
            get { return new ParameterAccessor<Double>(this, "Length"); }
        }

        /// <summary>
        /// Parameter get or set Mounting Plate Thickness
        /// </summary>
        public ParameterAccessor<Double> MountingPlateThickness
        {
            get { return new ParameterAccessor<Double>(this, "MountingPlateThickness"); }
        }

        /// <summary>
        /// Parameter get or set Tool Map Id
        /// </summary>
        public ParameterAccessor<Int32> ToolMapId
        {
            get { return new ParameterAccessor<Int32>(this, "ToolMapId"); }
        }

        /// <summary>
        /// Parameter get or set Coupling Count
        /// </summary>
        public ParameterAccessor<Int32> CouplingCount
        {
            get { return new ParameterAccessor<Int32>(this, "CouplingCount"); }
        }

        /// <summary>
        /// Parameter get of set the Volume of the tool
        /// </summary>
        public ParameterAccessor<Double> Volume
        {
            get { return new ParameterAccessor<Double>(this, "Volume"); }
        }

        /// <summary>
        /// Parameter to get or set the gauge of the tool
        /// </summary>
        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// Parameter to get or set the needle length of tool
        /// </summary>
        public ParameterAccessor<Double> NeedleLength
        {
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        /// <summary>
        /// Parameter to get or set scale length of the tool
        /// </summary>
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        /// <summary>
        /// Parameter to get or set the Point Style of the tool
        /// </summary>
        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        /// <summary>
        /// Parameter to get or set the  Needle Guide Type of the tool
        /// </summary>
        public ParameterAccessor<Int32> NeedleGuideType
        {
            get { return new ParameterAccessor<Int32>(this, "NeedleGuideType"); }
        }

        /// <summary>
        /// Parameter to get or set the Syringe Type of the tool
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            // Holds a MachineObjectReference, not a plain value like the rest.
            get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
        }

        /// <summary>
        /// Parameter to get or set the instument Length of tool
        /// </summary>
        public ParameterAccessor<Double> InstrumentLength
        {
            get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
        }
    }

    /// <summary>
    /// <para>This version is used for the D8_85 allingment bores head.</para>
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolLiquidD8_85
        : MachineObjectData, IToolLiquid
    {

        /// <summary>
        /// Typename of the ToolLiquid for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolLiquidD8_85Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolLiquidD8_85(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolLiquid in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolLiquid made off Update Data.</returns>
        public new ToolLiquidD8_85 CreateUpdateObject()
        {
            // Hides the base method; the base copy is turned into ToolLiquidD8_85 so the returned
            // object exposes the same accessors as this one.
            return base.CreateUpdateObject().ToModelObject<ToolLiquidD8_85>();
        }

        /// <summary>
        /// Reads ToolLiquidD8_85's own attribute only. The index throws if the attribute is
        /// missing.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolLiquidD8_85).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // A new accessor is built on every read; the literal key, shared with the other liquid
            // models, selects the parameter.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
        }
        /// <summary>
        /// Parameter get or set the Reference Point left head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdLeftHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the Reference Point right head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdRightHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdRightHead"); }
        }

        /// <summary>
        /// Parameter get or set location
        /// </summary>
        public ParameterAccessor<String> Location
        {
            get { return new ParameterAccessor<String>(this, "Location"); }
        }

        /// <summary>
        /// Parameter diplay Location
        /// </summary>
        public ParameterAccessor<String> DisplayLocation
        {
            get { return new ParameterAccessor<String>(this, "DisplayLocation"); }
        }

        /// <summary>
        /// Parameter get or set Length amount
        /// </summary>
        public ParameterAccessor<Double> Length
        {
            get { return new ParameterAccessor<Double>(this, "Length"); }
        }

        /// <summary>
        /// Parameter get or set Mounting Plate Thickness
        /// </summary>
        public ParameterAccessor<Double> MountingPlateThickness
        {
            get { return new ParameterAccessor<Double>(this, "MountingPlateThickness"); }
        }

        /// <summary>
        /// Parameter get or set Tool Map Id
        /// </summary>
        public ParameterAccessor<Int32> ToolMapId
        {
            get { return new ParameterAccessor<Int32>(this, "ToolMapId"); }
        }

        /// <summary>
        /// Parameter get or set Coupling Count
        /// </summary>
        public ParameterAccessor<Int32> CouplingCount
        {
            get { return new ParameterAccessor<Int32>(this, "CouplingCount"); }
        }

        /// <summary>
        /// Parameter get of set the Volume of the tool
        /// </summary>
        public ParameterAccessor<Double> Volume
        {
            get { return new ParameterAccessor<Double>(this, "Volume"); }
        }

        /// <summary>
        /// Parameter to get or set the gauge of the tool
        /// </summary>
        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// Parameter to get or set the needle length of tool
        /// </summary>
        public ParameterAccessor<Double> NeedleLength
        {
            // double here and Double in the declaration are one type.
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        /// <summary>
        /// Parameter to get or set scale length of the tool
        /// </summary>
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        /// <summary>
        /// Parameter to get or set the Point Style of the tool
        /// </summary>
        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        /// <summary>
        /// Parameter to get or set the  Needle Guide Type of the tool
        /// </summary>
        public ParameterAccessor<Int32> NeedleGuideType
        {
            get { return new ParameterAccessor<Int32>(this, "NeedleGuideType"); }
        }

        /// <summary>
        /// Parameter to get or set the Syringe Type of the tool
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            // The value type is MachineObjectReference, unlike the other parameters.
            get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
        }

        /// <summary>
        /// Parameter to get or set the instument Length of tool
        /// </summary>
        public ParameterAccessor<Double> InstrumentLength
        {
            get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
        }
    }

    /// <summary>
    /// <para>This version is used for the D18_57 allingment bores head.</para>
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolLiquidD18_57
        : MachineObjectData, IToolLiquid
    {

        /// <summary>
        /// Typename of the ToolLiquid for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolLiquidD18_57Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolLiquidD18_57(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolLiquid in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolLiquid made off Update Data.</returns>
        public new ToolLiquidD18_57 CreateUpdateObject()
        {
            // Declared new, so only a reference typed as ToolLiquidD18_57 gets this typed copy; a
            // base-typed reference gets the base result.
            return base.CreateUpdateObject().ToModelObject<ToolLiquidD18_57>();
        }

        /// <summary>
        /// inherit is false, so the attribute on ToolLiquidD18_57 itself supplies the name.
        /// Removing it makes [0] throw IndexOutOfRangeException.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolLiquidD18_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // Built fresh on each read and bound to this instance. The string key, not the
            // property name, picks the stored parameter.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            // The right head key differs from the left only by suffix; both hold a Vector, so
            // swapping them compiles.
            get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
        }
        /// <summary>
        /// Parameter get or set the Reference Point left head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdLeftHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the Reference Point right head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdRightHead
        {
            get { return new ParameterAccessor<Int32>(this, "ReferencePointIdRightHead"); }
        }

        /// <summary>
        /// Parameter get or set location
        /// </summary>
        public ParameterAccessor<String> Location
        {
            get { return new ParameterAccessor<String>(this, "Location"); }
        }

        /// <summary>
        /// Parameter diplay Location
        /// </summary>
        public ParameterAccessor<String> DisplayLocation
        {
            get { return new ParameterAccessor<String>(this, "DisplayLocation"); }
        }

        /// <summary>
        /// Parameter get or set Length amount
        /// </summary>
        public ParameterAccessor<Double> Length
        {
            get { return new ParameterAccessor<Double>(this, "Length"); }
        }

        /// <summary>
        /// Parameter get or set Mounting Plate Thickness
        /// </summary>
        public ParameterAccessor<Double> MountingPlateThickness
        {
            get { return new ParameterAccessor<Double>(this, "MountingPlateThickness"); }
        }

        /// <summary>
        /// Parameter get or set Tool Map Id
        /// </summary>
        public ParameterAccessor<Int32> ToolMapId
        {
            get { return new ParameterAccessor<Int32>(this, "ToolMapId"); }
        }

        /// <summary>
        /// Parameter get or set Coupling Count
        /// </summary>
        public ParameterAccessor<Int32> CouplingCount
        {
            get { return new ParameterAccessor<Int32>(this, "CouplingCount"); }
        }

        /// <summary>
        /// Parameter get of set the Volume of the tool
        /// </summary>
        public ParameterAccessor<Double> Volume
        {
            get { return new ParameterAccessor<Double>(this, "Volume"); }
        }

        /// <summary>
        /// Parameter to get or set the gauge of the tool
        /// </summary>
        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>(this, "Gauge"); }
        }

        /// <summary>
        /// Parameter to get or set the needle length of tool
        /// </summary>
        public ParameterAccessor<Double> NeedleLength
        {
            // Double and double are the same type, so the declared and built accessor types match.
            get { return new ParameterAccessor<double>(this, "NeedleLength"); }
        }

        /// <summary>
        /// Parameter to get or set scale length of the tool
        /// </summary>
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<double>(this, "ScaleLength"); }
        }

        /// <summary>
        /// Parameter to get or set the Point Style of the tool
        /// </summary>
        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>(this, "PointStyle"); }
        }

        /// <summary>
        /// Parameter to get or set the  Needle Guide Type of the tool
        /// </summary>
        public ParameterAccessor<Int32> NeedleGuideType
        {
            get { return new ParameterAccessor<Int32>(this, "NeedleGuideType"); }
        }

        /// <summary>
        /// Parameter to get or set the Syringe Type of the tool
        /// </summary>
        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            // The one MachineObjectReference parameter; the other keys hold numbers, strings or
            // vectors.
            get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
        }

        /// <summary>
        /// Parameter to get or set the instument Length of tool
        /// </summary>
        public ParameterAccessor<Double> InstrumentLength
        {
            get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
        }
    }
}
