/*
 * Gives typed, named access to the parameters of a robot arm machine object, such as home and
 * eject positions as vectors, retract heights, touchdown current and motion settings. Each
 * property returns a new ParameterAccessor keyed by a fixed string on this object. TypeName is
 * read from the ModelObject attribute through reflection, and CreateUpdateObject retypes the base
 * result.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "RobotArmBasicDescription")]
	public class RobotArmBasic : MachineObjectData, IRobotArm, IComposite
	{
		internal RobotArmBasic(MachineObjectData dataObject) : base(dataObject)
		{
		}

		public static string TypeName
		{
			get
			{
				return Metadata.Name;
			}
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				return typeof(RobotArmBasic).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}

		}

		public new RobotArmBasic CreateUpdateObject()
		{
			// Declared new, so a base-typed reference still reaches the untyped base method.
			return base.CreateUpdateObject().ToModelObject<RobotArmBasic>();
		}

		public ParameterAccessor<double> AccelerationFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "AccelerationFactor");
			}
		}

		public ParameterAccessor<int> DefaultStrategy
		{
			get
			{
				return new ParameterAccessor<int>(this, "DefaultStrategy");
			}
		}

		public ParameterAccessor<Vector> HomePosition
		{
			get
			{
				return new ParameterAccessor<Vector>(this, "HomePosition");
			}
		}

		/// <summary>
		/// This flag is a separate parameter, and nothing in this class links it to HomePosition or
		/// sets it when that value changes.
		/// </summary>
		public ParameterAccessor<bool> HomePositionExplicitlySet
		{
			get
			{
				return new ParameterAccessor<bool>(this, "HomePositionExplicitlySet");
			}
		}

		public ParameterAccessor<Vector> EjectPosition
		{
			get
			{
				return new ParameterAccessor<Vector>(this, "EjectPosition");
			}
		}

		public ParameterAccessor<double> TouchdownCurrent
		{
			get
			{
				return new ParameterAccessor<double>(this, "TouchdownCurrent");
			}
		}

		public ParameterAccessor<double> MinRetrHeight
		{
			get
			{
				return new ParameterAccessor<double>(this, "MinRetrHeight");
			}
		}

		/// <summary>
		/// MinRetrHeight and SafeRetrHeight are independent doubles, and no ordering between them
		/// is enforced here.
		/// </summary>
		public ParameterAccessor<double> SafeRetrHeight
		{
			get
			{
				return new ParameterAccessor<double>(this, "SafeRetrHeight");
			}
		}

	}
}
