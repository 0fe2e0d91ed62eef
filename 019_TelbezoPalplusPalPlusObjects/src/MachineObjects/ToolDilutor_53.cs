using System.Xml.Serialization ;
using Telbezo.Palplus.Base ;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi ;
using Telbezo.Palplus.Base.ParameterFramework ;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Implementation of data class <code>ToolDilutor_53</code>.
	///
	/// <see>IToolWithoutPlunger</see>
	/// <see>IToolDilutor</see>
	/// <see>IToolNeedle</see>
	/// <see>IMountable</see>
	/// <see>ICalibratable</see>
	/// <see>IComposite</see>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "ToolDilutor_53Description")]
	public class ToolDilutor_53 : MachineObjectData, IToolWithoutPlunger, IToolDilutor, IToolNeedle
	{
		#region constants
		/// <summary>
		/// Must equal the type name in the ModelObject attribute on this class. Both literals have
		/// to change together.
		/// </summary>
		public const string TypeName = "ToolDilutor_53Description";
		#endregion

		#region constructors
		/// <summary>
		/// Internal, so only this assembly can create the wrapper. It takes over the parameter data
		/// of the given MachineObjectData.
		/// </summary>
		internal ToolDilutor_53(MachineObjectData dataObject)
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
		public ToolDilutor_53 CreateUpdateObject()
		{
			// Converts the untyped base copy back to ToolDilutor_53, so calibration results can be
			// written through the typed accessors.
			return base.CreateUpdateObject().ToModelObject<ToolDilutor_53>();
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
				object[] attributes = typeof(ToolDilutor_53).GetCustomAttributes(typeof(ModelObjectAttribute), false);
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
			// Each get creates a new accessor keyed by the literal. Renaming the property does not
			// rename the stored key. The calibration and reference id entries carry no
			// ParameterLength attribute.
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
			// Left and right heads have separate reference ids and calibration vectors.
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
			// Location and DisplayLocation are independent keys, and every parameter here is
			// marked not mandatory.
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
		/// Accessor for Parameter <code>Gauge</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<string> Gauge
		{
			get { return new ParameterAccessor<string>(this, "Gauge"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>NeedleLength</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> NeedleLength
		{
			get { return new ParameterAccessor<double>(this, "NeedleLength"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>PointStyle</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<string> PointStyle
		{
			get { return new ParameterAccessor<string>(this, "PointStyle"); }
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
		/// Accessor for Parameter <code>TransferTubeVolume</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> TransferTubeVolume
		{
			// Unlike the LC tools, this tool has no Volume or SyringeType. It carries a transfer
			// tube volume and references to a dilutor and a needle instead.
			get { return new ParameterAccessor<double>(this, "TransferTubeVolume"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>Dilutor</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<MachineObjectReference> Dilutor
		{
			// Refers to another machine object rather than holding dilutor settings itself.
			get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>XAxisLowerBoundary</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> XAxisLowerBoundary
		{
			// The lower and upper X boundaries are independent doubles. Their order is not checked
			// here.
			get { return new ParameterAccessor<double>(this, "XAxisLowerBoundary"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>XAxisUpperBoundary</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> XAxisUpperBoundary
		{
			get { return new ParameterAccessor<double>(this, "XAxisUpperBoundary"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>NeedleType</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<MachineObjectReference> NeedleType
		{
			// Refers to a separate needle object, while Gauge, NeedleLength and PointStyle above
			// are stored on this tool directly.
			get { return new ParameterAccessor<MachineObjectReference>(this, "NeedleType"); }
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
		#endregion
	}
}
