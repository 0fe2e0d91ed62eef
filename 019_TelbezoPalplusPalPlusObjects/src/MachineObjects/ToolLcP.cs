using System.Xml.Serialization ;
using Telbezo.Palplus.Base ;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi ;
using Telbezo.Palplus.Base.ParameterFramework ;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Implementation of data class <code>ToolLcP</code>.
	///
	/// <see>IToolLc</see>
	/// <see>IWashSource</see>
	/// <see>IMountable</see>
	/// <see>ICalibratable</see>
	/// <see>IComposite</see>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "ToolLcPDescription")]
	public class ToolLcP : MachineObjectData, IToolLc
	{
		#region constants
		/// <summary>
		/// Must equal the type name in the ModelObject attribute on this class. Change both
		/// literals together.
		/// </summary>
		public const string TypeName = "ToolLcPDescription";
		#endregion

		#region constructors
		/// <summary>
		/// Internal, so only this assembly can create the wrapper. It reuses the parameter data of
		/// the given MachineObjectData.
		/// </summary>
		internal ToolLcP(MachineObjectData dataObject)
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
		public ToolLcP CreateUpdateObject()
		{
			// Converts the untyped base copy back to ToolLcP, so PumpModule and the shared
			// parameters stay reachable on the update object.
			return base.CreateUpdateObject().ToModelObject<ToolLcP>();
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
				// Inherit is false, so only this class's own attribute is read, and it is read
				// again on every access.
				object[] attributes = typeof(ToolLcP).GetCustomAttributes(typeof(ModelObjectAttribute), false);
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
			// The string literal is the stored key, so renaming the property leaves it unchanged.
			// The calibration and reference id entries have no ParameterLength attribute.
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
			// Left and right heads keep separate reference ids and calibration vectors.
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
		/// Accessor for Parameter <code>Volume</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> Volume
		{
			get { return new ParameterAccessor<double>(this, "Volume"); }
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
		/// Accessor for Parameter <code>ScaleLength</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> ScaleLength
		{
			get { return new ParameterAccessor<double>(this, "ScaleLength"); }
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
		/// Accessor for Parameter <code>MaxFlowRate</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> MaxFlowRate
		{
			get { return new ParameterAccessor<double>(this, "MaxFlowRate"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>BubbleLedVoltage</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> BubbleLedVoltage
		{
			// Bubble LED voltage, detector and filter are stored separately. Detector and filter
			// are ints, with no range checked here.
			get { return new ParameterAccessor<double>(this, "BubbleLedVoltage"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>BubbleDetector</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<int> BubbleDetector
		{
			get { return new ParameterAccessor<int>(this, "BubbleDetector"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>BubbleFilter</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<int> BubbleFilter
		{
			get { return new ParameterAccessor<int>(this, "BubbleFilter"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>XAxisLowerBoundary</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> XAxisLowerBoundary
		{
			// The X boundaries are independent doubles. Their order is not checked here.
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
		/// Accessor for Parameter <code>SyringeType</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			// Refers to another machine object rather than holding syringe values.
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
		/// Accessor for Parameter <code>NeedsFiberProtection</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<bool> NeedsFiberProtection
		{
			get { return new ParameterAccessor<bool>(this, "NeedsFiberProtection"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>PumpModule</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<MachineObjectReference> PumpModule
		{
			// PumpModule is the only parameter this tool has beyond ToolLc. Like SyringeType, it
			// points at another machine object.
			get { return new ParameterAccessor<MachineObjectReference>(this, "PumpModule"); }
		}
		#endregion
	}
}
