/*
 * Gives typed access to a machine object registered under "ToolGenericDescription", implementing
 * ITool, IMountable, ICalibratable and IComposite. Like the syringe type classes, it wraps a
 * MachineObjectData through an internal constructor and converts the base update copy back to this
 * type in CreateUpdateObject. Each stored parameter is reached through a ParameterAccessor created
 * on every read with a literal key. Calibration data comes in separate left-head and right-head
 * keys, and the tool type is stored as a reference to another machine object.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "ToolGenericDescription")]
	public partial class ToolGeneric: MachineObjectData, ITool, IMountable, ICalibratable, IComposite
	{
		/// <summary>
		/// Same literal as the ModelObject attribute's description key, so renaming one means
		/// changing both; marked new to hide the base TypeName.
		/// </summary>
		public new const string TypeName = "ToolGenericDescription";
		
		internal ToolGeneric(MachineObjectData dataObject) : base(dataObject) { }

		/// <summary>
		/// Converts the base update copy with ToModelObject&lt;ToolGeneric&gt; so the copy exposes
		/// these accessors.
		/// </summary>
		public new ToolGeneric CreateUpdateObject()
		{
			return (base.CreateUpdateObject()).ToModelObject<ToolGeneric>();
		}
		
		/// <summary>
		/// Inherit is false, so only this class's own ModelObject attribute is found; index 0 would
		/// throw if it were removed.
		/// </summary>
		static ModelObjectAttribute Metadata { get { return typeof(ToolGeneric).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }

		/// <summary>
		/// Vector comes from the Mathematics namespace imported above. Each head has its own
		/// calibration key, paired with a ReferencePointId int key below.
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
		/// Typed as MachineObjectReference, so this value identifies another machine object instead
		/// of holding numbers itself.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> GenericToolType
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "GenericToolType"); }
		}
	
		public ParameterAccessor<double> InstrumentLength
		{
			get { return new ParameterAccessor<double>(this, "InstrumentLength"); }
		}
	
		/// <summary>
		/// The V and W drive keys are not symmetric: V has park, idle and homing current; W has
		/// park, homing current and a bool homing direction.
		/// </summary>
		public ParameterAccessor<double> DriveVParkPosition
		{
			get { return new ParameterAccessor<double>(this, "DriveVParkPosition"); }
		}
	
		public ParameterAccessor<double> DriveVIdlePosition
		{
			get { return new ParameterAccessor<double>(this, "DriveVIdlePosition"); }
		}
	
		public ParameterAccessor<double> DriveWParkPosition
		{
			get { return new ParameterAccessor<double>(this, "DriveWParkPosition"); }
		}
	
		public ParameterAccessor<double> DriveVHomingCurrent
		{
			get { return new ParameterAccessor<double>(this, "DriveVHomingCurrent"); }
		}
	
		public ParameterAccessor<double> DriveWHomingCurrent
		{
			get { return new ParameterAccessor<double>(this, "DriveWHomingCurrent"); }
		}
	
		public ParameterAccessor<bool> DriveWHomingDirection
		{
			get { return new ParameterAccessor<bool>(this, "DriveWHomingDirection"); }
		}
	
		public ParameterAccessor<bool> PlungerPresent
		{
			get { return new ParameterAccessor<bool>(this, "PlungerPresent"); }
		}
	
		/// <summary>
		/// Same key and int type as NeedleGuideType in ToolItex1300.
		/// </summary>
		public ParameterAccessor<int> NeedleGuideType
		{
			get { return new ParameterAccessor<int>(this, "NeedleGuideType"); }
		}
		
	}
		
}
