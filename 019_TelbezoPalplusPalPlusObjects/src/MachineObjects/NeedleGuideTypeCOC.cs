/*
 * Presents a machine-object record as a typed needle-guide type, registered as
 * NeedleGuideTypeCOCDescription. It exposes only an int Id and a Vector Offset, each through a new
 * ParameterAccessor on every read.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class NeedleGuideTypeCOC : MachineObjectData, IUnique, IPermanent, IAutomaticallyCreated, INeedleGuideType
	{
		public const string TypeName = "NeedleGuideTypeCOCDescription";

		/// <summary>
		/// Internal, so only this assembly wraps records as this type.
		/// </summary>
		internal NeedleGuideTypeCOC(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		public NeedleGuideTypeCOC CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<NeedleGuideTypeCOC>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection lookup per read; index 0 is the attribute declared on this class.
				return typeof(NeedleGuideTypeCOC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// An int. ToolLiquidD8_COC.NeedleGuideType is also an int, not a MachineObjectReference.
		/// </summary>
		public ParameterAccessor<int> Id
		{
			get
			{
				return new ParameterAccessor<int>(this, "Id");
			}
		}
		public ParameterAccessor<Vector> Offset
		{
			get
			{
				return new ParameterAccessor<Vector>(this, "Offset");
			}
		}
	}
}
