/*
 * Presents a machine-object record as a typed liquid syringe type, registered as
 * SyringeTypeLiquidD8_COCDescription through the ModelObject attribute. The parameters cover
 * volume and needle geometry, penetration limits and speeds, aspirate and dispense settings, and
 * fill-stroke settings. Many of them come in pairs with Max and Def suffixes. Every property
 * returns a new ParameterAccessor bound to this object and a literal key, and no value is stored
 * in the class.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class SyringeTypeLiquidD8_COC : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ISyringeTypeLiquid
	{
		public const string TypeName = "SyringeTypeLiquidD8_COCDescription";
		/// <summary>
		/// Internal constructor: only this assembly wraps records as this type, and the record goes
		/// unchanged to the base.
		/// </summary>
		internal SyringeTypeLiquidD8_COC(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Converts the base update object back to SyringeTypeLiquidD8_COC through ToModelObject,
		/// so callers keep the typed accessors.
		/// </summary>
		public SyringeTypeLiquidD8_COC CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<SyringeTypeLiquidD8_COC>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection runs on every read. With inherit false, index 0 is the ModelObject
				// attribute this class declares.
				return typeof(SyringeTypeLiquidD8_COC).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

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
		public ParameterAccessor<double> SyringeVolume
		{
			get
			{
				return new ParameterAccessor<double>(this, "SyringeVolume");
			}
		}
		public ParameterAccessor<double> NeedleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleLength");
			}
		}
		/// <summary>
		/// PointStyle, PlungerTip and Gauge are strings. This class accepts any text and parses
		/// none of them.
		/// </summary>
		public ParameterAccessor<string> PointStyle
		{
			get
			{
				return new ParameterAccessor<string>(this, "PointStyle");
			}
		}
		public ParameterAccessor<string> PlungerTip
		{
			get
			{
				return new ParameterAccessor<string>(this, "PlungerTip");
			}
		}
		public ParameterAccessor<double> ScaleLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "ScaleLength");
			}
		}
		public ParameterAccessor<string> Gauge
		{
			get
			{
				return new ParameterAccessor<string>(this, "Gauge");
			}
		}
		public ParameterAccessor<double> NeedleOutDia
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleOutDia");
			}
		}
		public ParameterAccessor<double> NeedleInnerDia
		{
			get
			{
				return new ParameterAccessor<double>(this, "NeedleInnerDia");
			}
		}
		/// <summary>
		/// Each Max key and its matching Def key, such as PenVelMax and PenVelDef or AspirateMax
		/// and AspirateDef, are separate accessors. Nothing here checks that a Def value stays
		/// within its Max.
		/// </summary>
		public ParameterAccessor<double> PenDepthMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenDepthMax");
			}
		}
		public ParameterAccessor<double> PenVelMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenVelMax");
			}
		}
		public ParameterAccessor<double> PenVelDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenVelDef");
			}
		}
		public ParameterAccessor<double> PenForceMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "PenForceMax");
			}
		}
		/// <summary>
		/// A bool key. This class does not change any other accessor according to its value.
		/// </summary>
		public ParameterAccessor<bool> BottomSense
		{
			get
			{
				return new ParameterAccessor<bool>(this, "BottomSense");
			}
		}
		public ParameterAccessor<double> AspirateMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "AspirateMax");
			}
		}
		public ParameterAccessor<double> AspirateDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "AspirateDef");
			}
		}
		public ParameterAccessor<double> AspirateAccDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "AspirateAccDef");
			}
		}
		public ParameterAccessor<double> AspirateDelayDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "AspirateDelayDef");
			}
		}
		public ParameterAccessor<double> DispenseMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseMax");
			}
		}
		public ParameterAccessor<double> DispenseDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseDef");
			}
		}
		public ParameterAccessor<double> DispenseAccDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseAccDef");
			}
		}
		public ParameterAccessor<double> DispenseDelayDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "DispenseDelayDef");
			}
		}
		public ParameterAccessor<double> FillStrokesAspMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesAspMax");
			}
		}
		public ParameterAccessor<double> FillStrokesAspDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesAspDef");
			}
		}
		public ParameterAccessor<double> FillStrokesDispMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesDispMax");
			}
		}
		public ParameterAccessor<double> FillStrokesDispDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesDispDef");
			}
		}
		/// <summary>
		/// This is the only int among the fill-stroke keys; the volume and stroke values beside it
		/// are doubles.
		/// </summary>
		public ParameterAccessor<int> FillStrokesCountDef
		{
			get
			{
				return new ParameterAccessor<int>(this, "FillStrokesCountDef");
			}
		}
		public ParameterAccessor<double> FillStrokesVolDef
		{
			get
			{
				return new ParameterAccessor<double>(this, "FillStrokesVolDef");
			}
		}
	}
}
