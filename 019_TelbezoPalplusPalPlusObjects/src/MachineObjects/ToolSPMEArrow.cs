using System.Xml.Serialization ;
using Telbezo.Palplus.Base ;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi ;
using Telbezo.Palplus.Base.ParameterFramework ;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Implementation of data class <code>ToolSPMEArrow</code>.
	///
	/// <see>ITool</see>
	/// <see>IMountable</see>
	/// <see>ICalibratable</see>
	/// <see>IComposite</see>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "ToolSPMEArrowDescription")]
	public class ToolSPMEArrow : MachineObjectData, IToolFiber
	{
		#region constants
		/// <summary>
		/// Must equal the type name in the ModelObject attribute above. Both literals have to
		/// change together.
		/// </summary>
		public const string TypeName = "ToolSPMEArrowDescription";
		#endregion

		#region constructors
		/// <summary>
		/// Internal, so only this assembly can create the wrapper. It builds on the parameter data
		/// of the given MachineObjectData.
		/// </summary>
		internal ToolSPMEArrow(MachineObjectData dataObject)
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
		public ToolSPMEArrow CreateUpdateObject()
		{
			// Converts the untyped base copy back to ToolSPMEArrow. This keeps Thickness and
			// NeedleOutDia reachable on the update object along with the shared parameters.
			return base.CreateUpdateObject().ToModelObject<ToolSPMEArrow>();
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
				// Inherit is false, so only the attribute declared on this class counts.
				// Reflection runs again on each access.
				object[] attributes = typeof(ToolSPMEArrow).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// Throws IndexOutOfRangeException if the ModelObject attribute is removed.
				return attributes[0] as ModelObjectAttribute;
			}
		}
		/// <summary>
		/// Accessor for Parameter <code>CalibrationLeftHead</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			// The string literal is the stored parameter key. Renaming the property leaves the key
			// unchanged. The calibration and reference id entries have no ParameterLength
			// attribute.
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
			// Left and right heads keep separate reference ids and calibration vectors, so writing
			// one never changes the other.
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
			// Location and DisplayLocation are independent keys.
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
			// Every parameter here is marked not mandatory, so any of them may be missing on a
			// stored tool.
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
			// Refers to another machine object rather than holding syringe values itself.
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
		/// <summary>
		/// Accessor for Parameter <code>Thickness</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> Thickness
		{
			// Thickness and NeedleOutDia exist only on this tool among the fibre tools shown.
			// Apart from these two, the parameter set matches ToolSPME.
			get { return new ParameterAccessor<double>(this, "Thickness"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>NeedleOutDia</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> NeedleOutDia
		{
			get { return new ParameterAccessor<double>(this, "NeedleOutDia"); }
		}
		#endregion
	}
}
