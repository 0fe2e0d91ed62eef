using System.Xml.Serialization ;
using Telbezo.Palplus.Base ;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi ;
using Telbezo.Palplus.Base.ParameterFramework ;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Implementation of data class <code>ToolSPME</code>.
	///
	/// <see>ITool</see>
	/// <see>IMountable</see>
	/// <see>ICalibratable</see>
	/// <see>IComposite</see>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "ToolSPMEDescription")]
	public class ToolSPME : MachineObjectData, IToolFiber
	{
		#region constants
		/// <summary>
		/// Must equal the type name in the ModelObject attribute on this class. The two literals
		/// are written separately and nothing here ties them together, so a change to one needs the
		/// same change to the other.
		/// </summary>
		public const string TypeName = "ToolSPMEDescription";
		#endregion

		#region constructors
		/// <summary>
		/// Internal, so only this assembly can create the wrapper. It takes over the parameter data
		/// of an existing MachineObjectData instead of building its own.
		/// </summary>
		internal ToolSPME(MachineObjectData dataObject)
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
		public ToolSPME CreateUpdateObject()
		{
			// The base copy comes back as a general model object. It is converted here so the
			// update object keeps the typed ToolSPME accessors for writing back calibration
			// results.
			return base.CreateUpdateObject().ToModelObject<ToolSPME>();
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
				// Inherit is false, so only the attribute declared directly on this class is
				// found, never one from MachineObjectData. The reflection lookup runs again on
				// every read, because nothing is cached.
				object[] attributes = typeof(ToolSPME).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// Throws IndexOutOfRangeException if the ModelObject attribute is ever removed
				// from the class.
				return attributes[0] as ModelObjectAttribute;
			}
		}
		/// <summary>
		/// Accessor for Parameter <code>CalibrationLeftHead</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<Vector> CalibrationLeftHead
		{
			// Each get builds a new accessor around this object. The string is the parameter key,
			// so renaming the property does not rename the stored parameter. The calibration and
			// reference point entries carry no ParameterLength attribute, unlike the others.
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
			// Left and right heads keep separate reference point ids and calibration vectors.
			// Writing one head's key never changes the other's.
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
			// Location and DisplayLocation are independent keys, and nothing here keeps them in
			// step.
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
			// Every parameter in this class is marked not mandatory, so a stored tool may lack any
			// of them.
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
			// Holds a reference to another machine object rather than syringe values. Settings of
			// that syringe are read from the referenced object.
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
