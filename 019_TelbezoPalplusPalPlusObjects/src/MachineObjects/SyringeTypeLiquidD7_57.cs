/*
 * Gives typed access to a machine object registered under "SyringeTypeLiquidD7_57Description",
 * where each property maps to one named parameter of the wrapped MachineObjectData. Instances are
 * built internally from an existing data object. CreateUpdateObject converts the base class's
 * update copy back to this type, so callers keep the same typed properties. Each property returns
 * a new ParameterAccessor bound to this instance and a fixed string key, so nothing is cached
 * here. The keys and value types match the other three SyringeTypeLiquid classes, which differ
 * only in their type key.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "SyringeTypeLiquidD7_57Description")]
	public partial class SyringeTypeLiquidD7_57: MachineObjectData, ISyringeTypeLiquid
	{
		/// <summary>
		/// Same literal as the description key in the ModelObject attribute above, but written
		/// separately, so renaming one means changing both; declared new because it hides a
		/// TypeName from the base class.
		/// </summary>
		public new const string TypeName = "SyringeTypeLiquidD7_57Description";
		
		/// <summary>
		/// Internal, so only this assembly can wrap a MachineObjectData as this type; the data
		/// object goes straight to the base constructor.
		/// </summary>
		internal SyringeTypeLiquidD7_57(MachineObjectData dataObject) : base(dataObject) { }

		/// <summary>
		/// Hides the base method and passes its result through
		/// ToModelObject&lt;SyringeTypeLiquidD7_57&gt;, so the update copy exposes the same
		/// accessors as this object.
		/// </summary>
		public new SyringeTypeLiquidD7_57 CreateUpdateObject()
		{
			return (base.CreateUpdateObject()).ToModelObject<SyringeTypeLiquidD7_57>();
		}
		
		/// <summary>
		/// Reads only attributes declared on this class, since inherit is false. Index 0 works
		/// because exactly one ModelObject attribute is declared above; without it the empty array
		/// would make this getter throw.
		/// </summary>
		static ModelObjectAttribute Metadata { get { return typeof(SyringeTypeLiquidD7_57).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }

		/// <summary>
		/// Each read creates a new accessor for the key "IsImmutable". The key is a literal rather
		/// than taken from the property name, so renaming the property leaves the stored key
		/// unchanged.
		/// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
		}
	
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
		}
	
		public ParameterAccessor<double> SyringeVolume
		{
			get { return new ParameterAccessor<double>(this, "SyringeVolume"); }
		}
	
		public ParameterAccessor<double> NeedleLength
		{
			get { return new ParameterAccessor<double>(this, "NeedleLength"); }
		}
	
		/// <summary>
		/// PointStyle, PlungerTip and Gauge are the string-typed keys; the surrounding length,
		/// diameter and volume entries are double.
		/// </summary>
		public ParameterAccessor<string> PointStyle
		{
			get { return new ParameterAccessor<string>(this, "PointStyle"); }
		}
	
		public ParameterAccessor<string> PlungerTip
		{
			get { return new ParameterAccessor<string>(this, "PlungerTip"); }
		}
	
		public ParameterAccessor<double> ScaleLength
		{
			get { return new ParameterAccessor<double>(this, "ScaleLength"); }
		}
	
		public ParameterAccessor<string> Gauge
		{
			get { return new ParameterAccessor<string>(this, "Gauge"); }
		}
	
		public ParameterAccessor<double> NeedleOutDia
		{
			get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
		}
	
		public ParameterAccessor<double> NeedleInnerDia
		{
			get { return new ParameterAccessor<double>(this, "NeedleInnerDia"); }
		}
	
		public ParameterAccessor<double> PenDepthMax
		{
			get { return new ParameterAccessor<double>(this, "PenDepthMax"); }
		}
	
		public ParameterAccessor<double> PenVelMax
		{
			get { return new ParameterAccessor<double>(this, "PenVelMax"); }
		}
	
		public ParameterAccessor<double> PenVelDef
		{
			get { return new ParameterAccessor<double>(this, "PenVelDef"); }
		}
	
		public ParameterAccessor<double> PenForceMax
		{
			get { return new ParameterAccessor<double>(this, "PenForceMax"); }
		}
	
		public ParameterAccessor<bool> BottomSense
		{
			get { return new ParameterAccessor<bool>(this, "BottomSense"); }
		}
	
		/// <summary>
		/// The Aspirate and Dispense groups mirror each other: each has Max, Def, AccDef and
		/// DelayDef keys, all double.
		/// </summary>
		public ParameterAccessor<double> AspirateMax
		{
			get { return new ParameterAccessor<double>(this, "AspirateMax"); }
		}
	
		public ParameterAccessor<double> AspirateDef
		{
			get { return new ParameterAccessor<double>(this, "AspirateDef"); }
		}
	
		public ParameterAccessor<double> AspirateAccDef
		{
			get { return new ParameterAccessor<double>(this, "AspirateAccDef"); }
		}
	
		public ParameterAccessor<double> AspirateDelayDef
		{
			get { return new ParameterAccessor<double>(this, "AspirateDelayDef"); }
		}
	
		public ParameterAccessor<double> DispenseMax
		{
			get { return new ParameterAccessor<double>(this, "DispenseMax"); }
		}
	
		public ParameterAccessor<double> DispenseDef
		{
			get { return new ParameterAccessor<double>(this, "DispenseDef"); }
		}
	
		public ParameterAccessor<double> DispenseAccDef
		{
			get { return new ParameterAccessor<double>(this, "DispenseAccDef"); }
		}
	
		public ParameterAccessor<double> DispenseDelayDef
		{
			get { return new ParameterAccessor<double>(this, "DispenseDelayDef"); }
		}
	
		public ParameterAccessor<double> FillStrokesAspMax
		{
			get { return new ParameterAccessor<double>(this, "FillStrokesAspMax"); }
		}
	
		public ParameterAccessor<double> FillStrokesAspDef
		{
			get { return new ParameterAccessor<double>(this, "FillStrokesAspDef"); }
		}
	
		public ParameterAccessor<double> FillStrokesDispMax
		{
			get { return new ParameterAccessor<double>(this, "FillStrokesDispMax"); }
		}
	
		public ParameterAccessor<double> FillStrokesDispDef
		{
			get { return new ParameterAccessor<double>(this, "FillStrokesDispDef"); }
		}
	
		/// <summary>
		/// FillStrokesCountDef is the only int accessor in this class; the other FillStrokes keys
		/// are double Max/Def pairs plus a double VolDef.
		/// </summary>
		public ParameterAccessor<int> FillStrokesCountDef
		{
			get { return new ParameterAccessor<int>(this, "FillStrokesCountDef"); }
		}
	
		public ParameterAccessor<double> FillStrokesVolDef
		{
			get { return new ParameterAccessor<double>(this, "FillStrokesVolDef"); }
		}
		
	}
		
}
