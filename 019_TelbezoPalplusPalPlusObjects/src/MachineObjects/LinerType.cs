/*
 * Presents a machine-object record as a typed liner type, registered as LinerTypeDescription
 * through the ModelObject attribute. Its keys match CartridgeType's except that NeedleLength is
 * absent. It includes IsImmutable, IsEmbeddedResource, AnchorOffset, DisposeInWasteContainer and
 * AttachmentSpecifier, which Liner lacks. Each property returns a new ParameterAccessor bound to
 * this object and a literal key.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class LinerType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, IRackItemType
	{
		public const string TypeName = "LinerTypeDescription";
		/// <summary>
		/// Internal constructor; the record is handed unchanged to the base.
		/// </summary>
		internal LinerType(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Rewraps the base update object as a LinerType.
		/// </summary>
		public LinerType CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<LinerType>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection lookup per access, with inherit false; index 0 is the attribute on
				// this class.
				return typeof(LinerType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Exposed only as an accessor; nothing here stops writes through the other accessors when
		/// it is set.
		/// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsImmutable");
			}
		}
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
			}
		}
		public ParameterAccessor<double> Diameter
		{
			get
			{
				return new ParameterAccessor<double>(this, "Diameter");
			}
		}
		public ParameterAccessor<double> Height
		{
			get
			{
				return new ParameterAccessor<double>(this, "Height");
			}
		}
		public ParameterAccessor<double> Volume
		{
			get
			{
				return new ParameterAccessor<double>(this, "Volume");
			}
		}
		public ParameterAccessor<double> ZTolerance
		{
			get
			{
				return new ParameterAccessor<double>(this, "ZTolerance");
			}
		}
		public ParameterAccessor<double> AnchorOffset
		{
			get
			{
				return new ParameterAccessor<double>(this, "AnchorOffset");
			}
		}
		public ParameterAccessor<bool> DisposeInWasteContainer
		{
			get
			{
				return new ParameterAccessor<bool>(this, "DisposeInWasteContainer");
			}
		}
		/// <summary>
		/// An int with no meaning assigned in this class.
		/// </summary>
		public ParameterAccessor<int> AttachmentSpecifier
		{
			get
			{
				return new ParameterAccessor<int>(this, "AttachmentSpecifier");
			}
		}
		public ParameterAccessor<double> DefNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "DefNdlPenetrDepth");
			}
		}
		public ParameterAccessor<double> MaxNdlPenetrDepth
		{
			get
			{
				return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth");
			}
		}
		public ParameterAccessor<double> PenetrationSpeed
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenetrationSpeed");
			}
		}
		public ParameterAccessor<double> DepenetrationSpeed
		{
			get
			{
				return new ParameterAccessor<double>(this, "DepenetrationSpeed");
			}
		}
	}
}
