namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.ParameterFramework;
	using PalPlusApi;

	/// <summary>
	/// The attribute name must match the key used in the proxy table, because the factory compares
	/// them before constructing.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, Attachable.TypeName)]
	public class Attachable : MachineObjectData, ICopyable, ICreatable, IAttachable, IMoveTarget
	{
		public const string TypeName = "AttachableDescription";

		/// <summary>
		/// Internal so instances come from the factory, which finds this constructor by its
		/// MachineObjectData parameter.
		/// </summary>
		internal Attachable(MachineObjectData dataObject)
			: base(dataObject)
		{
		}

		/// <summary>
		/// Hides the base method to return the typed wrapper for the update copy.
		/// </summary>
		public Attachable CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<Attachable>();
		}
		/// <summary>
		/// Gets the <see cref="ModelObjectAttribute"/> declared on the <see cref="Attachable"/> type.
		/// </summary>
		static ModelObjectAttribute Metadata
		{
			get
			{
				// Index zero is safe only while the class keeps its ModelObject attribute;
				// removing it throws IndexOutOfRangeException.
				return  typeof(Attachable).GetCustomAttributes( typeof(ModelObjectAttribute), false )[0] as ModelObjectAttribute;
			}
		}

		#region Parameter Properties
		/// <summary>
		/// Gets a read-write accessor to the parameter Height
		/// </summary>
		public ParameterAccessor<double> Height
		{
			get
			{
				// Each get creates a new accessor bound to this object; the string must match the
				// stored parameter name exactly.
				return new ParameterAccessor<double>( this, "Height" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter StripDistance
		/// </summary>
		public ParameterAccessor<double> StripDistance
		{
			get
			{
				return new ParameterAccessor<double>( this, "StripDistance" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter Diameter
		/// </summary>
		public ParameterAccessor<double> Diameter
		{
			get
			{
				return new ParameterAccessor<double>( this, "Diameter" );
			}
		}
		/// <summary>
		/// Gets a read-write accessor to the parameter MaxIndex
		/// </summary>
		public ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new ParameterAccessor<int>( this, "MaxIndex" );
			}
		}
		#endregion Parameter Properties
	}
}
