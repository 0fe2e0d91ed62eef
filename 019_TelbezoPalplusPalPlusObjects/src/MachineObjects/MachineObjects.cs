/*
 * Wraps generic machine-object data in typed classes for several syringe types, a generic tool
 * type, a needle type, a module, an adapter, a valve drive and two valve kinds. Each class is
 * built around an existing MachineObjectData passed to its internal constructor, and each carries
 * a ModelObject attribute whose description string is repeated in its TypeName constant. Every
 * property getter returns a new ParameterAccessor made from this instance and a fixed parameter
 * name, so the classes hold no fields of their own. CreateUpdateObject in each class converts the
 * base update object back to the same concrete type. Apart from the interfaces they list, the
 * classes differ only in their parameter names and the type argument of each accessor.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> representing a LiquidLCMS syringe.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidLcMs_53Description")]
	public class SyringeTypeLiquidLcMs_53 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ISyringeTypeLiquid
	{
		/// <summary>
		/// The same literal is the description argument of the ModelObject attribute on this class,
		/// which Metadata reads back. The constant and the attribute name the same model type only
		/// while both strings are edited together.
		/// </summary>
		public const string TypeName = "SyringeTypeLiquidLcMs_53Description";

    	/// <summary>
    	/// Only code in this assembly can build the wrapper. It passes the existing data object
    	/// unchanged to the MachineObjectData base constructor and adds no state of its own.
    	/// </summary>
    	internal SyringeTypeLiquidLcMs_53 (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Asks the base for its update object, then converts that result with ToModelObject, so
    	/// the caller gets a SyringeTypeLiquidLcMs_53 with its typed parameter accessors rather
    	/// than the base type.
    	/// </summary>
    	public SyringeTypeLiquidLcMs_53 CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<SyringeTypeLiquidLcMs_53>();
    	}

    	/// <summary>
    	/// Looks up the ModelObject attribute declared directly on this class, with inherited
    	/// attributes excluded by the false flag, and takes element zero. Because the type filter
    	/// returns only ModelObjectAttribute instances, the as-cast yields the attribute. If the
    	/// attribute were removed from the class, the empty array would make the index throw
    	/// IndexOutOfRangeException.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(SyringeTypeLiquidLcMs_53).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// Each read of a property like this one builds a new ParameterAccessor from this instance
		/// and the literal parameter name. The name is only a string, so a misspelling still
		/// compiles and nothing flags it at compile time.
		/// </summary>
		public ParameterAccessor<Boolean> IsImmutable
        {
            get { return new ParameterAccessor<Boolean>(this, "IsImmutable"); }
        }
		
        /// <summary>
        /// Typed Boolean, like IsImmutable. These two flags come first in every class in this file
        /// that implements ITemplateBasedMachineObjectType, ahead of that type's own parameters.
        /// </summary>
        public ParameterAccessor<Boolean> IsEmbeddedResource
        {
            get { return new ParameterAccessor<Boolean>(this, "IsEmbeddedResource"); }
        }
        
        /// <summary>
        /// The generic argument fixes the value type the accessor is built for. Changing Double
        /// here changes the type every caller gets for this parameter name.
        /// </summary>
        public ParameterAccessor<Double> SyringeVolume
        {
            get { return new ParameterAccessor<Double>(this, "SyringeVolume"); }
        }
        
        public ParameterAccessor<Double> NeedleLength
        {
            get { return new ParameterAccessor<Double>(this, "NeedleLength"); }
        }
        
        /// <summary>
        /// String-typed, unlike the numeric needle dimensions around it. PointStyle, PlungerTip and
        /// Gauge are the three text parameters of this type.
        /// </summary>
        public ParameterAccessor<String> PointStyle
        {
            get { return new ParameterAccessor<String>(this, "PointStyle"); }
        }
        
        public ParameterAccessor<String> PlungerTip
        {
            get { return new ParameterAccessor<String>(this, "PlungerTip"); }
        }
        
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<Double>(this, "ScaleLength"); }
        }
        
        /// <summary>
        /// Held as a String, while the outer and inner diameters that follow are Double, so this
        /// accessor carries no numeric value.
        /// </summary>
        public ParameterAccessor<String> Gauge
        {
            get { return new ParameterAccessor<String>(this, "Gauge"); }
        }
        
        public ParameterAccessor<Double> NeedleOutDia
        {
            get { return new ParameterAccessor<Double>(this, "NeedleOutDia"); }
        }
        
        public ParameterAccessor<Double> NeedleInnerDia
        {
            get { return new ParameterAccessor<Double>(this, "NeedleInnerDia"); }
        }
        
        /// <summary>
        /// The Pen group (a depth maximum, a velocity maximum and default, and a force maximum)
        /// plus BottomSense also appears, with identical names and types, on SyringeTypeItex1300
        /// and NeedleType_53.
        /// </summary>
        public ParameterAccessor<Double> PenDepthMax
        {
            get { return new ParameterAccessor<Double>(this, "PenDepthMax"); }
        }
        
        public ParameterAccessor<Double> PenVelMax
        {
            get { return new ParameterAccessor<Double>(this, "PenVelMax"); }
        }
        
        public ParameterAccessor<Double> PenVelDef
        {
            get { return new ParameterAccessor<Double>(this, "PenVelDef"); }
        }
        
        public ParameterAccessor<Double> PenForceMax
        {
            get { return new ParameterAccessor<Double>(this, "PenForceMax"); }
        }
        
        /// <summary>
        /// The only Boolean among the penetration parameters; the four Pen values before it are
        /// Double.
        /// </summary>
        public ParameterAccessor<Boolean> BottomSense
        {
            get { return new ParameterAccessor<Boolean>(this, "BottomSense"); }
        }
        
        /// <summary>
        /// Aspirate and dispense each come as a Max, a Def, an AccDef and a DelayDef parameter,
        /// listed in the same order for both directions.
        /// </summary>
        public ParameterAccessor<Double> AspirateMax
        {
            get { return new ParameterAccessor<Double>(this, "AspirateMax"); }
        }
        
        public ParameterAccessor<Double> AspirateDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateDef"); }
        }
        
        public ParameterAccessor<Double> AspirateAccDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateAccDef"); }
        }
        
        public ParameterAccessor<Double> AspirateDelayDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateDelayDef"); }
        }
        
        public ParameterAccessor<Double> DispenseMax
        {
            get { return new ParameterAccessor<Double>(this, "DispenseMax"); }
        }
        
        public ParameterAccessor<Double> DispenseDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseDef"); }
        }
        
        public ParameterAccessor<Double> DispenseAccDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseAccDef"); }
        }
        
        public ParameterAccessor<Double> DispenseDelayDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseDelayDef"); }
        }
        
        /// <summary>
        /// Fill-stroke parameters pair a Max with a Def for the aspirate side and for the dispense
        /// side, followed by a count default and a volume default.
        /// </summary>
        public ParameterAccessor<Double> FillStrokesAspMax
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesAspMax"); }
        }
        
        public ParameterAccessor<Double> FillStrokesAspDef
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesAspDef"); }
        }
        
        public ParameterAccessor<Double> FillStrokesDispMax
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesDispMax"); }
        }
        
        public ParameterAccessor<Double> FillStrokesDispDef
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesDispDef"); }
        }
        
        /// <summary>
        /// The only Int32 parameter of this class; every other numeric parameter here is Double.
        /// </summary>
        public ParameterAccessor<Int32> FillStrokesCountDef
        {
            get { return new ParameterAccessor<Int32>(this, "FillStrokesCountDef"); }
        }
        
        public ParameterAccessor<Double> FillStrokesVolDef
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesVolDef"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> representing a dilutor syringe.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "SyringeTypeDilutorDescription")]
	public class SyringeTypeDilutor : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ISyringeTypeDilutor
	{
		/// <summary>
		/// Unlike the two needle-bearing syringe types, this one has no needle, pen or fill-stroke
		/// parameters. It implements ISyringeTypeDilutor instead of ISyringeTypeLiquid.
		/// </summary>
		public const string TypeName = "SyringeTypeDilutorDescription";

    	/// <summary>
    	/// Wraps the given data exactly as the other internal constructors do, with nothing added
    	/// beyond the base call.
    	/// </summary>
    	internal SyringeTypeDilutor (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to SyringeTypeDilutor. Handing the caller only the base
    	/// result would drop the dilutor-specific accessors below.
    	/// </summary>
    	public SyringeTypeDilutor CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<SyringeTypeDilutor>();
    	}

    	/// <summary>
    	/// The typeof argument names this class explicitly. A copy of this getter pasted into
    	/// another class without editing would still return the dilutor's attribute.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(SyringeTypeDilutor).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// IsImmutable and IsEmbeddedResource are declared again in each class rather than
		/// inherited, so every template-based class here has its own accessor pair with the same
		/// names.
		/// </summary>
		public ParameterAccessor<Boolean> IsImmutable
        {
            get { return new ParameterAccessor<Boolean>(this, "IsImmutable"); }
        }
		
        public ParameterAccessor<Boolean> IsEmbeddedResource
        {
            get { return new ParameterAccessor<Boolean>(this, "IsEmbeddedResource"); }
        }
        
        /// <summary>
        /// SyringeVolume and ScaleLength are the only size parameters of this type.
        /// </summary>
        public ParameterAccessor<Double> SyringeVolume
        {
            get { return new ParameterAccessor<Double>(this, "SyringeVolume"); }
        }
        
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<Double>(this, "ScaleLength"); }
        }
        
        /// <summary>
        /// These eight aspirate and dispense parameters share their names and Double typing with
        /// the ones on SyringeTypeLiquidLcMs_53 and SyringeTypeItex1300.
        /// </summary>
        public ParameterAccessor<Double> AspirateMax
        {
            get { return new ParameterAccessor<Double>(this, "AspirateMax"); }
        }
        
        public ParameterAccessor<Double> AspirateDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateDef"); }
        }
        
        public ParameterAccessor<Double> AspirateAccDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateAccDef"); }
        }
        
        public ParameterAccessor<Double> AspirateDelayDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateDelayDef"); }
        }
        
        public ParameterAccessor<Double> DispenseMax
        {
            get { return new ParameterAccessor<Double>(this, "DispenseMax"); }
        }
        
        public ParameterAccessor<Double> DispenseDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseDef"); }
        }
        
        public ParameterAccessor<Double> DispenseAccDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseAccDef"); }
        }
        
        public ParameterAccessor<Double> DispenseDelayDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseDelayDef"); }
        }
        
        /// <summary>
        /// HomeDetCurr and HomeSpd appear only on this type among the syringe types. ValveDrive
        /// also exposes a Double parameter named HomeSpd.
        /// </summary>
        public ParameterAccessor<Double> HomeDetCurr
        {
            get { return new ParameterAccessor<Double>(this, "HomeDetCurr"); }
        }
        
        public ParameterAccessor<Double> HomeSpd
        {
            get { return new ParameterAccessor<Double>(this, "HomeSpd"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> representing a syringe.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "SyringeTypeItex1300Description")]
	public class SyringeTypeItex1300 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType
	{
		/// <summary>
		/// Implements only the copy, create and template interfaces, with no syringe-specific
		/// interface such as ISyringeTypeLiquid. Its parameter list equals that of
		/// SyringeTypeLiquidLcMs_53 with GasInletPos added at the end.
		/// </summary>
		public const string TypeName = "SyringeTypeItex1300Description";

    	/// <summary>
    	/// Hands the data object to the base unchanged; like the other constructors, it is
    	/// reachable only from this assembly.
    	/// </summary>
    	internal SyringeTypeItex1300 (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to SyringeTypeItex1300, which keeps GasInletPos
    	/// reachable on the returned object.
    	/// </summary>
    	public SyringeTypeItex1300 CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<SyringeTypeItex1300>();
    	}

    	/// <summary>
    	/// Reads the ModelObject attribute of SyringeTypeItex1300 only. Inherited attributes are
    	/// ignored, and an empty result would throw on the zero index.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(SyringeTypeItex1300).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// A new accessor is created on every read, tied to this instance and the fixed name.
		/// </summary>
		public ParameterAccessor<Boolean> IsImmutable
        {
            get { return new ParameterAccessor<Boolean>(this, "IsImmutable"); }
        }
		
        public ParameterAccessor<Boolean> IsEmbeddedResource
        {
            get { return new ParameterAccessor<Boolean>(this, "IsEmbeddedResource"); }
        }
        
        public ParameterAccessor<Double> SyringeVolume
        {
            get { return new ParameterAccessor<Double>(this, "SyringeVolume"); }
        }
        
        /// <summary>
        /// The needle dimensions sit on the syringe type itself here, as on
        /// SyringeTypeLiquidLcMs_53, instead of on a separate NeedleType_53 object.
        /// </summary>
        public ParameterAccessor<Double> NeedleLength
        {
            get { return new ParameterAccessor<Double>(this, "NeedleLength"); }
        }
        
        public ParameterAccessor<String> PointStyle
        {
            get { return new ParameterAccessor<String>(this, "PointStyle"); }
        }
        
        public ParameterAccessor<String> PlungerTip
        {
            get { return new ParameterAccessor<String>(this, "PlungerTip"); }
        }
        
        public ParameterAccessor<Double> ScaleLength
        {
            get { return new ParameterAccessor<Double>(this, "ScaleLength"); }
        }
        
        public ParameterAccessor<String> Gauge
        {
            get { return new ParameterAccessor<String>(this, "Gauge"); }
        }
        
        public ParameterAccessor<Double> NeedleOutDia
        {
            get { return new ParameterAccessor<Double>(this, "NeedleOutDia"); }
        }
        
        public ParameterAccessor<Double> NeedleInnerDia
        {
            get { return new ParameterAccessor<Double>(this, "NeedleInnerDia"); }
        }
        
        public ParameterAccessor<Double> PenDepthMax
        {
            get { return new ParameterAccessor<Double>(this, "PenDepthMax"); }
        }
        
        public ParameterAccessor<Double> PenVelMax
        {
            get { return new ParameterAccessor<Double>(this, "PenVelMax"); }
        }
        
        public ParameterAccessor<Double> PenVelDef
        {
            get { return new ParameterAccessor<Double>(this, "PenVelDef"); }
        }
        
        public ParameterAccessor<Double> PenForceMax
        {
            get { return new ParameterAccessor<Double>(this, "PenForceMax"); }
        }
        
        /// <summary>
        /// Boolean, like the same-named parameter on the liquid syringe and needle types.
        /// </summary>
        public ParameterAccessor<Boolean> BottomSense
        {
            get { return new ParameterAccessor<Boolean>(this, "BottomSense"); }
        }
        
        public ParameterAccessor<Double> AspirateMax
        {
            get { return new ParameterAccessor<Double>(this, "AspirateMax"); }
        }
        
        public ParameterAccessor<Double> AspirateDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateDef"); }
        }
        
        public ParameterAccessor<Double> AspirateAccDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateAccDef"); }
        }
        
        public ParameterAccessor<Double> AspirateDelayDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateDelayDef"); }
        }
        
        public ParameterAccessor<Double> DispenseMax
        {
            get { return new ParameterAccessor<Double>(this, "DispenseMax"); }
        }
        
        public ParameterAccessor<Double> DispenseDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseDef"); }
        }
        
        public ParameterAccessor<Double> DispenseAccDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseAccDef"); }
        }
        
        public ParameterAccessor<Double> DispenseDelayDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseDelayDef"); }
        }
        
        public ParameterAccessor<Double> FillStrokesAspMax
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesAspMax"); }
        }
        
        public ParameterAccessor<Double> FillStrokesAspDef
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesAspDef"); }
        }
        
        public ParameterAccessor<Double> FillStrokesDispMax
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesDispMax"); }
        }
        
        public ParameterAccessor<Double> FillStrokesDispDef
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesDispDef"); }
        }
        
        /// <summary>
        /// Int32 like its counterpart on the liquid syringe type; every other numeric parameter in
        /// this class is Double.
        /// </summary>
        public ParameterAccessor<Int32> FillStrokesCountDef
        {
            get { return new ParameterAccessor<Int32>(this, "FillStrokesCountDef"); }
        }
        
        public ParameterAccessor<Double> FillStrokesVolDef
        {
            get { return new ParameterAccessor<Double>(this, "FillStrokesVolDef"); }
        }
        
        /// <summary>
        /// The one parameter this class adds over SyringeTypeLiquidLcMs_53, typed Double.
        /// </summary>
        public ParameterAccessor<Double> GasInletPos
        {
            get { return new ParameterAccessor<Double>(this, "GasInletPos"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> declaring kind of tool like a syringe or a robot gripper.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "GenericToolTypeDescription")]
	public class GenericToolType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType
	{
		/// <summary>
		/// Has no liquid-handling parameters. Its accessors cover an instrument length, park and
		/// idle positions, homing values for drives named V and W, and a plunger flag.
		/// </summary>
		public const string TypeName = "GenericToolTypeDescription";

    	/// <summary>
    	/// Wraps existing data through the base constructor; no other construction path is declared
    	/// here.
    	/// </summary>
    	internal GenericToolType (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to GenericToolType so the drive accessors stay
    	/// available.
    	/// </summary>
    	public GenericToolType CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<GenericToolType>();
    	}

    	/// <summary>
    	/// Returns the ModelObject attribute declared on GenericToolType itself, found by the
    	/// explicit typeof.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(GenericToolType).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		public ParameterAccessor<Boolean> IsImmutable
        {
            get { return new ParameterAccessor<Boolean>(this, "IsImmutable"); }
        }
		
        public ParameterAccessor<Boolean> IsEmbeddedResource
        {
            get { return new ParameterAccessor<Boolean>(this, "IsEmbeddedResource"); }
        }
        
        /// <summary>
        /// InstrumentLength is the only length parameter. The remaining accessors are drive
        /// positions, currents and flags.
        /// </summary>
        public ParameterAccessor<Double> InstrumentLength
        {
            get { return new ParameterAccessor<Double>(this, "InstrumentLength"); }
        }
        
        /// <summary>
        /// Drive V has both a park and an idle position, while drive W has only a park position.
        /// </summary>
        public ParameterAccessor<Double> DriveVParkPosition
        {
            get { return new ParameterAccessor<Double>(this, "DriveVParkPosition"); }
        }
        
        public ParameterAccessor<Double> DriveVIdlePosition
        {
            get { return new ParameterAccessor<Double>(this, "DriveVIdlePosition"); }
        }
        
        public ParameterAccessor<Double> DriveWParkPosition
        {
            get { return new ParameterAccessor<Double>(this, "DriveWParkPosition"); }
        }
        
        /// <summary>
        /// Both homing currents are Double. Only drive W also has a homing direction, held as a
        /// Boolean, so it has two possible values.
        /// </summary>
        public ParameterAccessor<Double> DriveVHomingCurrent
        {
            get { return new ParameterAccessor<Double>(this, "DriveVHomingCurrent"); }
        }
        
        public ParameterAccessor<Double> DriveWHomingCurrent
        {
            get { return new ParameterAccessor<Double>(this, "DriveWHomingCurrent"); }
        }
        
        public ParameterAccessor<Boolean> DriveWHomingDirection
        {
            get { return new ParameterAccessor<Boolean>(this, "DriveWHomingDirection"); }
        }
        
        /// <summary>
        /// Boolean flag, the last parameter of this tool type.
        /// </summary>
        public ParameterAccessor<Boolean> PlungerPresent
        {
            get { return new ParameterAccessor<Boolean>(this, "PlungerPresent"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> representing a needle.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "NeedleType_53Description")]
	public class NeedleType_53 : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, INeedleType
	{
		/// <summary>
		/// Needle-only type implementing INeedleType. It has the needle dimensions, the penetration
		/// parameters and aspirate and dispense Max, Def and AccDef values. Unlike the syringe
		/// types, it has no DelayDef, volume, scale, plunger or fill-stroke parameters.
		/// </summary>
		public const string TypeName = "NeedleType_53Description";

    	/// <summary>
    	/// Same internal wrapping as the other constructors: the data object goes straight to the
    	/// base.
    	/// </summary>
    	internal NeedleType_53 (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to NeedleType_53.
    	/// </summary>
    	public NeedleType_53 CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<NeedleType_53>();
    	}

    	/// <summary>
    	/// Reads the attribute declared on NeedleType_53; the false flag keeps base-class
    	/// attributes out of the lookup.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(NeedleType_53).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		public ParameterAccessor<Boolean> IsImmutable
        {
            get { return new ParameterAccessor<Boolean>(this, "IsImmutable"); }
        }
		
        public ParameterAccessor<Boolean> IsEmbeddedResource
        {
            get { return new ParameterAccessor<Boolean>(this, "IsEmbeddedResource"); }
        }
        
        /// <summary>
        /// Needle geometry here uses the same parameter names as on the two needle-bearing syringe
        /// types: NeedleLength, PointStyle, Gauge, NeedleOutDia and NeedleInnerDia.
        /// </summary>
        public ParameterAccessor<Double> NeedleLength
        {
            get { return new ParameterAccessor<Double>(this, "NeedleLength"); }
        }
        
        public ParameterAccessor<String> PointStyle
        {
            get { return new ParameterAccessor<String>(this, "PointStyle"); }
        }
        
        public ParameterAccessor<String> Gauge
        {
            get { return new ParameterAccessor<String>(this, "Gauge"); }
        }
        
        public ParameterAccessor<Double> NeedleOutDia
        {
            get { return new ParameterAccessor<Double>(this, "NeedleOutDia"); }
        }
        
        public ParameterAccessor<Double> NeedleInnerDia
        {
            get { return new ParameterAccessor<Double>(this, "NeedleInnerDia"); }
        }
        
        public ParameterAccessor<Double> PenDepthMax
        {
            get { return new ParameterAccessor<Double>(this, "PenDepthMax"); }
        }
        
        public ParameterAccessor<Double> PenVelMax
        {
            get { return new ParameterAccessor<Double>(this, "PenVelMax"); }
        }
        
        public ParameterAccessor<Double> PenVelDef
        {
            get { return new ParameterAccessor<Double>(this, "PenVelDef"); }
        }
        
        public ParameterAccessor<Double> PenForceMax
        {
            get { return new ParameterAccessor<Double>(this, "PenForceMax"); }
        }
        
        public ParameterAccessor<Boolean> BottomSense
        {
            get { return new ParameterAccessor<Boolean>(this, "BottomSense"); }
        }
        
        /// <summary>
        /// Only three aspirate values are exposed on this type; there is no AspirateDelayDef.
        /// </summary>
        public ParameterAccessor<Double> AspirateMax
        {
            get { return new ParameterAccessor<Double>(this, "AspirateMax"); }
        }
        
        public ParameterAccessor<Double> AspirateDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateDef"); }
        }
        
        public ParameterAccessor<Double> AspirateAccDef
        {
            get { return new ParameterAccessor<Double>(this, "AspirateAccDef"); }
        }
        
        /// <summary>
        /// Dispense likewise stops at AccDef, with no delay default.
        /// </summary>
        public ParameterAccessor<Double> DispenseMax
        {
            get { return new ParameterAccessor<Double>(this, "DispenseMax"); }
        }
        
        public ParameterAccessor<Double> DispenseDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseDef"); }
        }
        
        public ParameterAccessor<Double> DispenseAccDef
        {
            get { return new ParameterAccessor<Double>(this, "DispenseAccDef"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A collection of robot locations representing a carousel.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "MheModuleDescription")]
	public class MheModule : MachineObjectData, ICreatable, IObstacle, ITeachTarget, ITeachable, IObjectContainer, IMoveTarget, IComposite
	{
		/// <summary>
		/// Implements ICreatable but neither ICopyable nor ITemplateBasedMachineObjectType, so it
		/// has no IsImmutable or IsEmbeddedResource accessors. It also lists teach, move-target,
		/// container, obstacle and composite interfaces, and its single parameter is MaxIndex.
		/// </summary>
		public const string TypeName = "MheModuleDescription";

    	/// <summary>
    	/// Wraps existing data through the base constructor, callable only within this assembly.
    	/// </summary>
    	internal MheModule (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to MheModule.
    	/// </summary>
    	public MheModule CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<MheModule>();
    	}

    	/// <summary>
    	/// Returns the ModelObject attribute declared on MheModule itself.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(MheModule).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// An Int32 parameter; MheAdapter exposes a parameter with the same name and type.
		/// </summary>
		public ParameterAccessor<Int32> MaxIndex
        {
            get { return new ParameterAccessor<Int32>(this, "MaxIndex"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A MachineObject representing an adapter.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "MheAdapterDescription")]
	public class MheAdapter : MachineObjectData, IToolAdapter, IAttachable, IMoveTarget
	{
		/// <summary>
		/// Lists none of ICreatable, ICopyable or ITemplateBasedMachineObjectType, only the
		/// tool-adapter, attachable and move-target interfaces.
		/// </summary>
		public const string TypeName = "MheAdapterDescription";

    	/// <summary>
    	/// Same internal wrapping of an existing data object as the other classes.
    	/// </summary>
    	internal MheAdapter (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to MheAdapter.
    	/// </summary>
    	public MheAdapter CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<MheAdapter>();
    	}

    	/// <summary>
    	/// Returns the ModelObject attribute declared on MheAdapter itself.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(MheAdapter).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// A Double value; this class does not use it in any calculation.
		/// </summary>
		public ParameterAccessor<Double> ZTolerance
        {
            get { return new ParameterAccessor<Double>(this, "ZTolerance"); }
        }
        
        /// <summary>
        /// Int32, matching MheModule.MaxIndex in name and type.
        /// </summary>
        public ParameterAccessor<Int32> MaxIndex
        {
            get { return new ParameterAccessor<Int32>(this, "MaxIndex"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> representing a valve drive.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "ValveDriveDescription")]
	public class ValveDrive : MachineObjectData, IIdentifiableObject, IObstacle, IValveDrive
	{
		/// <summary>
		/// Implements IIdentifiableObject, IObstacle and IValveDrive. Its accessors mix device
		/// status integers, calibration and homing flags, several position values and unit
		/// conversion factors.
		/// </summary>
		public const string TypeName = "ValveDriveDescription";

    	/// <summary>
    	/// Wraps existing data; this is the only constructor declared on this class.
    	/// </summary>
    	internal ValveDrive (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to ValveDrive.
    	/// </summary>
    	public ValveDrive CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<ValveDrive>();
    	}

    	/// <summary>
    	/// Returns the ModelObject attribute declared on ValveDrive itself.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(ValveDrive).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// DeviceWriteMapId, DeviceError and DeviceState are all Int32. What any particular value
		/// means is not defined in this class.
		/// </summary>
		public ParameterAccessor<Int32> DeviceWriteMapId
        {
            get { return new ParameterAccessor<Int32>(this, "DeviceWriteMapId"); }
        }
        
        public ParameterAccessor<Int32> DeviceError
        {
            get { return new ParameterAccessor<Int32>(this, "DeviceError"); }
        }
        
        public ParameterAccessor<Int32> DeviceState
        {
            get { return new ParameterAccessor<Int32>(this, "DeviceState"); }
        }
        
        /// <summary>
        /// Typed Double, like the conversion factors further down.
        /// </summary>
        public ParameterAccessor<Double> DynRedFactor
        {
            get { return new ParameterAccessor<Double>(this, "DynRedFactor"); }
        }
        
        /// <summary>
        /// IsCalibrated and IsHomed are independent Boolean parameters; nothing here links one to
        /// the other.
        /// </summary>
        public ParameterAccessor<Boolean> IsCalibrated
        {
            get { return new ParameterAccessor<Boolean>(this, "IsCalibrated"); }
        }
        
        public ParameterAccessor<Boolean> IsHomed
        {
            get { return new ParameterAccessor<Boolean>(this, "IsHomed"); }
        }
        
        /// <summary>
        /// ActualPosition, RawPosition, ReferencePositionOffset and ReferencePosition are separate
        /// Double parameters. This class computes nothing from them; each accessor only names its
        /// own parameter.
        /// </summary>
        public ParameterAccessor<Double> ActualPosition
        {
            get { return new ParameterAccessor<Double>(this, "ActualPosition"); }
        }
        
        /// <summary>
        /// Typed MachineObjectReference rather than a primitive, while ValveTypeConfig beside it is
        /// a plain String.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> ValveType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "ValveType"); }
        }
        
        public ParameterAccessor<String> ValveTypeConfig
        {
            get { return new ParameterAccessor<String>(this, "ValveTypeConfig"); }
        }
        
        public ParameterAccessor<Double> RawPosition
        {
            get { return new ParameterAccessor<Double>(this, "RawPosition"); }
        }
        
        public ParameterAccessor<Double> ReferencePositionOffset
        {
            get { return new ParameterAccessor<Double>(this, "ReferencePositionOffset"); }
        }
        
        public ParameterAccessor<Double> ReferencePosition
        {
            get { return new ParameterAccessor<Double>(this, "ReferencePosition"); }
        }
        
        public ParameterAccessor<Double> HomeSpd
        {
            get { return new ParameterAccessor<Double>(this, "HomeSpd"); }
        }
        
        /// <summary>
        /// GearTransmissionRatio and the length, velocity and acceleration conversion factors are
        /// Double, and none of them is applied inside this class.
        /// </summary>
        public ParameterAccessor<Double> GearTransmissionRatio
        {
            get { return new ParameterAccessor<Double>(this, "GearTransmissionRatio"); }
        }
        
        public ParameterAccessor<Double> LengthConversionFactor
        {
            get { return new ParameterAccessor<Double>(this, "LengthConversionFactor"); }
        }
        
        public ParameterAccessor<Double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<Double>(this, "VelocityConversionFactor"); }
        }
        
        public ParameterAccessor<Double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<Double>(this, "AccelerationConversionFactor"); }
        }
        
        /// <summary>
        /// A Double value, kept apart from the position parameters above it.
        /// </summary>
        public ParameterAccessor<Double> PositionError
        {
            get { return new ParameterAccessor<Double>(this, "PositionError"); }
        }
        
        /// <summary>
        /// A Boolean flag, the last parameter of the valve drive.
        /// </summary>
        public ParameterAccessor<Boolean> ShowLocation
        {
            get { return new ParameterAccessor<Boolean>(this, "ShowLocation"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> representing a Injector Valve.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "LcInjectorValveDescription")]
	public class LcInjectorValve : MachineObjectData, ILcInjectorValve, ITwoPositionNPortValve
	{
		/// <summary>
		/// Implements ILcInjectorValve and ITwoPositionNPortValve. Unlike ValveDrive, it lists no
		/// identification or obstacle interface.
		/// </summary>
		public const string TypeName = "LcInjectorValveDescription";

    	/// <summary>
    	/// Same internal wrapping of an existing data object as every class here.
    	/// </summary>
    	internal LcInjectorValve (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to LcInjectorValve.
    	/// </summary>
    	public LcInjectorValve CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<LcInjectorValve>();
    	}

    	/// <summary>
    	/// Returns the ModelObject attribute declared on LcInjectorValve itself.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(LcInjectorValve).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// ActiveLoadPosition and StandbyInjectPosition are Double, while HomePosition below them
		/// is a String.
		/// </summary>
		public ParameterAccessor<Double> ActiveLoadPosition
        {
            get { return new ParameterAccessor<Double>(this, "ActiveLoadPosition"); }
        }
        
        public ParameterAccessor<Double> StandbyInjectPosition
        {
            get { return new ParameterAccessor<Double>(this, "StandbyInjectPosition"); }
        }
        
        public ParameterAccessor<String> HomePosition
        {
            get { return new ParameterAccessor<String>(this, "HomePosition"); }
        }
        
        /// <summary>
        /// SwitchTime, Velocity and MoveDelay are Double. SelectorValve also has a Double
        /// SwitchTime.
        /// </summary>
        public ParameterAccessor<Double> SwitchTime
        {
            get { return new ParameterAccessor<Double>(this, "SwitchTime"); }
        }
        
        public ParameterAccessor<Double> Velocity
        {
            get { return new ParameterAccessor<Double>(this, "Velocity"); }
        }
        
        public ParameterAccessor<Double> MoveDelay
        {
            get { return new ParameterAccessor<Double>(this, "MoveDelay"); }
        }
        
        /// <summary>
        /// Boolean parameter; its meaning is not spelled out in this class.
        /// </summary>
        public ParameterAccessor<Boolean> SyncPinLogic
        {
            get { return new ParameterAccessor<Boolean>(this, "SyncPinLogic"); }
        }
        
        /// <summary>
        /// Int32, like the device status values on ValveDrive.
        /// </summary>
        public ParameterAccessor<Int32> Status
        {
            get { return new ParameterAccessor<Int32>(this, "Status"); }
        }
        
        /// <summary>
        /// ValveDrivePosition also appears on SelectorValve with the same name and Double type.
        /// </summary>
        public ParameterAccessor<Double> ValveDrivePosition
        {
            get { return new ParameterAccessor<Double>(this, "ValveDrivePosition"); }
        }
        
        /// <summary>
        /// A MachineObjectReference, the same accessor type as ValveDrive.ValveType.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> LcInjectorType
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "LcInjectorType"); }
        }
	}

	// *** AUTO GENERATED CODE ***
	
	/// <summary>
	/// A <see cref="MachineObject" /> representing a Selector Valve.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "SelectorValveDescription")]
	public class SelectorValve : MachineObjectData, ISelectorValve
	{
		/// <summary>
		/// Implements only ISelectorValve and none of the create, copy or template interfaces.
		/// </summary>
		public const string TypeName = "SelectorValveDescription";

    	/// <summary>
    	/// Wraps existing data through the base constructor, callable only from this assembly.
    	/// </summary>
    	internal SelectorValve (MachineObjectData dataObject): base (dataObject)
    	{
    	}

    	/// <summary>
    	/// Converts the base update object to SelectorValve.
    	/// </summary>
    	public SelectorValve CreateUpdateObject ()
    	{
    		return base.CreateUpdateObject ().ToModelObject<SelectorValve>();
    	}

    	/// <summary>
    	/// Returns the ModelObject attribute declared on SelectorValve itself.
    	/// </summary>
    	private static ModelObjectAttribute Metadata
    	{
    		get { return (typeof(SelectorValve).GetCustomAttributes (typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute; }
    	}
    	
		/// <summary>
		/// NumberOfPorts, HomePositionPort and Port are Int32, while OffsetPort1 is a Double.
		/// </summary>
		public ParameterAccessor<Int32> NumberOfPorts
        {
            get { return new ParameterAccessor<Int32>(this, "NumberOfPorts"); }
        }
        
        public ParameterAccessor<Int32> HomePositionPort
        {
            get { return new ParameterAccessor<Int32>(this, "HomePositionPort"); }
        }
        
        public ParameterAccessor<Double> OffsetPort1
        {
            get { return new ParameterAccessor<Double>(this, "OffsetPort1"); }
        }
        
        /// <summary>
        /// Held as an Int32, not a Boolean, so it can take more than two values.
        /// </summary>
        public ParameterAccessor<Int32> PortCountDirection
        {
            get { return new ParameterAccessor<Int32>(this, "PortCountDirection"); }
        }
        
        public ParameterAccessor<Double> SwitchTime
        {
            get { return new ParameterAccessor<Double>(this, "SwitchTime"); }
        }
        
        public ParameterAccessor<Int32> Port
        {
            get { return new ParameterAccessor<Int32>(this, "Port"); }
        }
        
        public ParameterAccessor<Double> ValveDrivePosition
        {
            get { return new ParameterAccessor<Double>(this, "ValveDrivePosition"); }
        }
	}
}
