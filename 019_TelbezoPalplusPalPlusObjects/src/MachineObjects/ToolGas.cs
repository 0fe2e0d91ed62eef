using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// D1000
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolGas1000 : MachineObjectData, IToolGas
    {
        /// <summary>
        /// Typename of the ToolGas1000 for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolGas1000Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolGas1000(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolGas in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolGas made off Update Data.</returns>
        public new ToolGas1000 CreateUpdateObject()
        {
            // The method hides the base one with new rather than overriding it. Through a
            // MachineObjectData reference the base version runs and no ToolGas1000 is returned.
            // The conversion gives the update copy the same typed accessors as this class.
            return base.CreateUpdateObject().ToModelObject<ToolGas1000>();
        }

        /// <summary>
        /// Reads the ModelObject attribute declared on ToolGas1000 itself, since inherit is false,
        /// so the name is ToolGas1000Description and not a base type's. The [0] index throws
        /// IndexOutOfRangeException if the attribute is removed.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolGas1000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // The gas tools use the same parameter keys as the liquid tools, including the needle,
            // gauge and syringe keys. Each read builds a new accessor, and the literal key, not
            // the property name, selects the parameter.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            // The left and right keys differ only in their suffix, and both are Vector, so
            // swapping the literals compiles and exchanges the heads.
            get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
        }
        /// <summary>
        /// Parameter get or set the Reference Point left head
        /// </summary>
        public ParameterAccessor<Int32> ReferencePointIdLeftHead
        {
            // The reference point is an Int32 id, not a Vector like the calibration values.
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
            // Double in the declaration and double here are the same type.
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
            // This parameter holds a MachineObjectReference rather than a number or text.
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
    /// D2500
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolGas2500 : MachineObjectData, IToolGas
    {
        /// <summary>
        /// Typename of the ToolGas2500 for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolGas2500Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolGas2500(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolGas in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolGas made off Update Data.</returns>
        public new ToolGas2500 CreateUpdateObject()
        {
            // Declared new, so only a reference typed as ToolGas2500 gets this typed copy; a
            // base-typed reference gets the base update data.
            return base.CreateUpdateObject().ToModelObject<ToolGas2500>();
        }

        /// <summary>
        /// Takes the attribute from ToolGas2500 only, since inherit is false. Without the
        /// attribute, the [0] index throws.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolGas2500).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // The key literal matches the one used by every other tool type here. Changing it in
            // one class alone breaks that match.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            // Each access builds a fresh accessor on this instance. The left and right keys differ
            // only by suffix.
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
            // The value is a MachineObjectReference, unlike the other parameters.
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
    /// D5000
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ToolGas5000 : MachineObjectData, IToolGas
    {
        /// <summary>
        /// Typename of the ToolGas5000 for XML-Serialization
        /// </summary>
        public const string TypeName = "ToolGas5000Description";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObject">MachineObjectData for underlying PalPlusApi</param>
        internal ToolGas5000(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Use this method to create the data used to update a ToolGas in PalPlusRemote.
        /// </summary>
        /// <returns>A ToolGas made off Update Data.</returns>
        public new ToolGas5000 CreateUpdateObject()
        {
            // Hides the base method; the base copy is turned into ToolGas5000 so callers get this
            // class's accessors on the update object.
            return base.CreateUpdateObject().ToModelObject<ToolGas5000>();
        }

        /// <summary>
        /// inherit is false, so only ToolGas5000's own attribute is read. The index throws
        /// IndexOutOfRangeException if the attribute is missing.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // имя типа - аттрибут name нужно брать из определения аттрибута типа
            get { return typeof(ToolGas5000).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        /// <summary>
        /// Properties of the Calibration Left Head.
        /// </summary>
        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // The string key, not the property name, selects the stored parameter. A new accessor
            // is built on every read.
            get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
        }

        /// <summary>
        /// Parameter get or set the calibration right head
        /// </summary>
        public ParameterAccessor<Vector> CalibrationRightHead
        {
            // Both head keys hold a Vector and differ only by suffix, so a swap would compile
            // unnoticed.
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
            // double and Double name one type, so the accessor types agree.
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
            // The only MachineObjectReference parameter in this class.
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
