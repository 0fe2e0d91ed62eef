/*
 * Gives typed access to a machine object registered under "ToolItex1300Description", declared as
 * IToolItex, IToolFluid, ITool, IPurgeable, IMountable, ICalibratable and IComposite. Wrapping,
 * update-copy conversion and the attribute lookup follow the same pattern as ToolGeneric. Each
 * property builds a ParameterAccessor on each read with a literal key, so values stay in the base
 * data. The first ten keys match ToolGeneric; the rest add volume, needle, fan and syringe type
 * entries.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "ToolItex1300Description")]
	public partial class ToolItex1300: MachineObjectData, IToolItex, IToolFluid, ITool, IPurgeable, IMountable, ICalibratable, IComposite
	{
		/// <summary>
		/// Must stay equal to the description key in the attribute above; the two literals are
		/// written separately.
		/// </summary>
		public new const string TypeName = "ToolItex1300Description";
		
		internal ToolItex1300(MachineObjectData dataObject) : base(dataObject) { }

		/// <summary>
		/// Rewraps the base update copy as ToolItex1300 so these accessors work on it.
		/// </summary>
		public new ToolItex1300 CreateUpdateObject()
		{
			return (base.CreateUpdateObject()).ToModelObject<ToolItex1300>();
		}
		
		/// <summary>
		/// Finds this class's single ModelObject attribute; inherit is false, and index 0 would
		/// throw if the attribute were missing.
		/// </summary>
		static ModelObjectAttribute Metadata { get { return typeof(ToolItex1300).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }

		/// <summary>
		/// The left and right head calibration and reference point keys use the same names and
		/// types as in ToolGeneric.
		/// </summary>
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
		}
	
		public ParameterAccessor<Vector> CalibrationRightHead
		{
			get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
		}
	
		public ParameterAccessor<int> ReferencePointIdLeftHead
		{
			get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); }
		}
	
		public ParameterAccessor<int> ReferencePointIdRightHead
		{
			get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); }
		}
	
		public ParameterAccessor<string> Location
		{
			get { return new ParameterAccessor<string>(this, "Location"); }
		}
	
		public ParameterAccessor<string> DisplayLocation
		{
			get { return new ParameterAccessor<string>(this, "DisplayLocation"); }
		}
	
		public ParameterAccessor<double> Length
		{
			get { return new ParameterAccessor<double>(this, "Length"); }
		}
	
		public ParameterAccessor<double> MountingPlateThickness
		{
			get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); }
		}
	
		public ParameterAccessor<int> ToolMapId
		{
			get { return new ParameterAccessor<int>(this, "ToolMapId"); }
		}
	
		public ParameterAccessor<int> CouplingCount
		{
			get { return new ParameterAccessor<int>(this, "CouplingCount"); }
		}
	
		/// <summary>
		/// Volume, Gauge, NeedleLength, ScaleLength and PointStyle reuse key strings from the
		/// syringe type classes, except that this class uses Volume where those use SyringeVolume.
		/// </summary>
		public ParameterAccessor<double> Volume
		{
			get { return new ParameterAccessor<double>(this, "Volume"); }
		}
	
		public ParameterAccessor<string> Gauge
		{
			get { return new ParameterAccessor<string>(this, "Gauge"); }
		}
	
		public ParameterAccessor<double> NeedleLength
		{
			get { return new ParameterAccessor<double>(this, "NeedleLength"); }
		}
	
		public ParameterAccessor<double> ScaleLength
		{
			get { return new ParameterAccessor<double>(this, "ScaleLength"); }
		}
	
		public ParameterAccessor<string> PointStyle
		{
			get { return new ParameterAccessor<string>(this, "PointStyle"); }
		}
	
		public ParameterAccessor<int> NeedleGuideType
		{
			get { return new ParameterAccessor<int>(this, "NeedleGuideType"); }
		}
	
		/// <summary>
		/// FanState is stored as an int key.
		/// </summary>
		public ParameterAccessor<int> FanState
		{
			get { return new ParameterAccessor<int>(this, "FanState"); }
		}
	
		/// <summary>
		/// A MachineObjectReference, so the value points to another machine object rather than
		/// copying its parameters here.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
		}
	
		public ParameterAccessor<double> InstrumentLength
		{
			get { return new ParameterAccessor<double>(this, "InstrumentLength"); }
		}
		
	}
		
}
