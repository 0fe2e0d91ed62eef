using System.Xml.Serialization ;
using Telbezo.Palplus.Base ;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi ;
using Telbezo.Palplus.Base.ParameterFramework ;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Implementation of data class <code>ToolSPME2</code>.
	///
	/// <see>ITool</see>
	/// <see>IMountable</see>
	/// <see>ICalibratable</see>
	/// <see>IComposite</see>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "ToolSPME2Description")]
	public class ToolSPME2 : MachineObjectData, IToolFiber
	{
		#region constants
		/// <summary>
		/// Must equal the type name in the ModelObject attribute on this class. The two literals
		/// are separate, so change both together.
		/// </summary>
		public const string TypeName = "ToolSPME2Description";
		#endregion

		#region constructors
		/// <summary>
		/// Internal, so only this assembly can create the wrapper. It reuses the parameter data of
		/// the given MachineObjectData.
		/// </summary>
		internal ToolSPME2(MachineObjectData dataObject)
			: base(dataObject)
		{
		}
			#endregion

		#region methods
		/// <summary>
		/// Creates a copy of this object to be used to update machine object after calibration/teaching.
		///
		/// </summary>
		///
		/// <returns>copy of this ModelObject.</returns>
		public ToolSPME2 CreateUpdateObject()
		{
			// Converts the untyped base copy back to ToolSPME2, so calibration results can be
			// written through the typed accessors.
			return base.CreateUpdateObject().ToModelObject<ToolSPME2>();
		}
		#endregion

		#region properties
		/// <summary>
		/// Return the <c>ModelObjectAttribute</c> for this type.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Inherit is false, so only the attribute on this class itself is read. The
				// reflection lookup is repeated on every access.
				object[] attributes = typeof(ToolSPME2).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// Throws IndexOutOfRangeException if the ModelObject attribute is removed from the
				// class.
				return attributes[0] as ModelObjectAttribute;
			}
		}
		/// <summary>
		/// Accessor for Parameter <code>CalibrationLeftHead</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			// The parameter names and types in this class match ToolSPME one for one. Each get
			// creates a new accessor, and the string literal is the key that is actually used.
			get { return new ParameterAccessor<Vector>(this, "CalibrationLeftHead"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>CalibrationRightHead</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<Vector> CalibrationRightHead
		{
			get { return new ParameterAccessor<Vector>(this, "CalibrationRightHead"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>ReferencePointIdLeftHead</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<int> ReferencePointIdLeftHead
		{
			// Left and right heads have separate reference ids and calibration vectors. These
			// entries carry no ParameterLength attribute.
			get { return new ParameterAccessor<int>(this, "ReferencePointIdLeftHead"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>ReferencePointIdRightHead</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<int> ReferencePointIdRightHead
		{
			get { return new ParameterAccessor<int>(this, "ReferencePointIdRightHead"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>Location</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<string> Location
		{
			// Location and DisplayLocation are stored under separate keys, and nothing here keeps
			// them in step.
			get { return new ParameterAccessor<string>(this, "Location"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>DisplayLocation</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<string> DisplayLocation
		{
			get { return new ParameterAccessor<string>(this, "DisplayLocation"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>Length</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> Length
		{
			// Every parameter in this class is marked not mandatory, so any of them may be absent
			// on a stored tool.
			get { return new ParameterAccessor<double>(this, "Length"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>MountingPlateThickness</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> MountingPlateThickness
		{
			get { return new ParameterAccessor<double>(this, "MountingPlateThickness"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>ToolMapId</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<int> ToolMapId
		{
			get { return new ParameterAccessor<int>(this, "ToolMapId"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>CouplingCount</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<int> CouplingCount
		{
			get { return new ParameterAccessor<int>(this, "CouplingCount"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>NeedlePenetrationDepth</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> NeedlePenetrationDepth
		{
			get { return new ParameterAccessor<double>(this, "NeedlePenetrationDepth"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>FiberAlignmentLeftHead</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> FiberAlignmentLeftHead
		{
			get { return new ParameterAccessor<double>(this, "FiberAlignmentLeftHead"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>FiberAlignmentRightHead</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> FiberAlignmentRightHead
		{
			get { return new ParameterAccessor<double>(this, "FiberAlignmentRightHead"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>StandbyPositionOffset</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> StandbyPositionOffset
		{
			get { return new ParameterAccessor<double>(this, "StandbyPositionOffset"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>Gauge</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<string> Gauge
		{
			get { return new ParameterAccessor<string>(this, "Gauge"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>FiberLength</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> FiberLength
		{
			get { return new ParameterAccessor<double>(this, "FiberLength"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>FiberType</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<string> FiberType
		{
			get { return new ParameterAccessor<string>(this, "FiberType"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>NeedleGuideType</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<int> NeedleGuideType
		{
			get { return new ParameterAccessor<int>(this, "NeedleGuideType"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>SyringeType</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			// A reference to another machine object, not a value of this tool.
			get { return new ParameterAccessor<MachineObjectReference>(this, "SyringeType"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>InstrumentLength</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> InstrumentLength
		{
			get { return new ParameterAccessor<double>(this, "InstrumentLength"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>FiberExposureDirection</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<int> FiberExposureDirection
		{
			get { return new ParameterAccessor<int>(this, "FiberExposureDirection"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>NeedsFiberProtection</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<bool> NeedsFiberProtection
		{
			get { return new ParameterAccessor<bool>(this, "NeedsFiberProtection"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>NeedsFiberAlignment</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<bool> NeedsFiberAlignment
		{
			get { return new ParameterAccessor<bool>(this, "NeedsFiberAlignment"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>MaxPlungerStrokeLength</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> MaxPlungerStrokeLength
		{
			get { return new ParameterAccessor<double>(this, "MaxPlungerStrokeLength"); }
		}
		#endregion
	}
}
