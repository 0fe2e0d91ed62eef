namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.ParameterFramework;
	using PalPlusApi;

	/// <summary>
	/// The attribute name must match the key used in the proxy table, because the factory compares
	/// them before constructing.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, AdapterLiquidD7_85.TypeName)]
	public class AdapterLiquidD7_85 : MachineObjectData, ICopyable, ICreatable, IUnique, IToolLiquid, IToolFluid, ITool, IComposite
	{
		public const string TypeName = "AdapterLiquidD7_85Description";

		/// <summary>
		/// Internal so instances come from the factory, which finds this constructor by its
		/// MachineObjectData parameter.
		/// </summary>
		internal AdapterLiquidD7_85(MachineObjectData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Hides the base method to return the typed wrapper for the update copy.
		/// </summary>
		public AdapterLiquidD7_85 CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<AdapterLiquidD7_85>();
		}
		/// <summary>
		/// Gets the <see cref="ModelObjectAttribute"/> declared on the <see cref="AdapterLiquidD7_85"/> type.
		/// </summary>
		static ModelObjectAttribute Metadata
		{
			get
			{
				// Index zero is safe only while the class keeps its ModelObject attribute;
				// removing it throws IndexOutOfRangeException.
				return  typeof(AdapterLiquidD7_85).GetCustomAttributes( typeof(ModelObjectAttribute), false )[0] as ModelObjectAttribute;
			}
		}

		#region Parameter Properties
		/// <summary>
		/// Gets a read-write accessor to the parameter Location
		/// </summary>
		public ParameterAccessor<string> Location
		{
			get
			{
				// Each get creates a new accessor bound to this object; the string must match the
				// stored parameter name exactly.
				return new ParameterAccessor<string>( this, "Location" );
			}
		}
		/// <summary>
		/// Gets a read/write accessor to the parameter DisplayLocation
		/// </summary>
		public ParameterAccessor<string> DisplayLocation
		{
			get
			{
				return new ParameterAccessor<string>( this, "DisplayLocation" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter Length
		/// </summary>
		public ParameterAccessor<double> Length
		{
			get
			{
				return new ParameterAccessor<double>( this, "Length" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter MountingPlateThickness
		/// </summary>
		public ParameterAccessor<double> MountingPlateThickness
		{
			get
			{
				return new ParameterAccessor<double>( this, "MountingPlateThickness" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter Volume
		/// </summary>
		public ParameterAccessor<double> Volume
		{
			get
			{
				return new ParameterAccessor<double>( this, "Volume" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter Gauge
		/// </summary>
		public ParameterAccessor<string> Gauge
		{
			get
			{
				return new ParameterAccessor<string>( this, "Gauge" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter NeedleLength
		/// </summary>
		public ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new ParameterAccessor<double>( this, "NeedleLength" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter ScaleLength
		/// </summary>
		public ParameterAccessor<double> ScaleLength
		{
			get
			{
				return new ParameterAccessor<double>( this, "ScaleLength" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter PointStyle
		/// </summary>
		public ParameterAccessor<string> PointStyle
		{
			get
			{
				return new ParameterAccessor<string>( this, "PointStyle" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter NeedleGuideType
		/// </summary>
		public ParameterAccessor<int> NeedleGuideType
		{
			get
			{
				// Stored as an int, not as a reference to a needle guide type object.
				return new ParameterAccessor<int>( this, "NeedleGuideType" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter SyringeType
		/// </summary>
		public ParameterAccessor<MachineObjectReference> SyringeType
		{
			get
			{
				// Holds a reference to another machine object rather than the syringe type's data
				// itself.
				return new ParameterAccessor<MachineObjectReference>( this, "SyringeType" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter InstrumentLength
		/// </summary>
		public ParameterAccessor<double> InstrumentLength
		{
			get
			{
				return new ParameterAccessor<double>( this, "InstrumentLength" );
			}
		}
		#endregion Parameter Properties
	}
}
