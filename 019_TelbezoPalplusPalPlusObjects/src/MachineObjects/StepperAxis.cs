// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'StepperAxisDescription'.
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "StepperAxisDescription")]
	public partial class StepperAxis : MachineObjectData
	{
		/// <summary>
		/// Holds the same text as the ModelObject attribute on the class, but as its own literal,
		/// so the two are kept equal only by hand.
		/// </summary>
		public const string TypeName = "StepperAxisDescription";

		/// <summary>
		/// Internal constructor: callers outside this assembly cannot create a StepperAxis and must
		/// obtain one that wraps an existing MachineObjectData.
		/// </summary>
		internal StepperAxis(MachineObjectData dataObject)
			: base(dataObject)
	{}
	
	/// <summary>
	  /// Creates a writable object to update this object.
	  /// </summary>
		public StepperAxis CreateUpdateObject()
		{
			// Writes go through the copy returned here, typed as StepperAxis by ToModelObject so
			// every accessor in this class is available on it.
			return PalPlusObjectsExtensions.ToModelObject<StepperAxis>(base.CreateUpdateObject());
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection runs on each read of Metadata, and index 0 throws if the attribute is
				// missing, so the ModelObject attribute must stay on the class.
				return (ModelObjectAttribute)typeof(StepperAxis)
					.GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
			}
		}
	
	//// 'IsHomed'.
	public ParameterAccessor<bool> IsHomed
	{
		get
		{
			// A new accessor is created on every get; it holds only this object and the key, so
			// two reads of IsHomed give two accessor instances for one parameter.
			return new ParameterAccessor<bool>(this, "IsHomed");
		}
	}

	//// 'HomeSpd'.
	public ParameterAccessor<double> HomeSpd
	{
		get
		{
			return new ParameterAccessor<double>(this, "HomeSpd");
		}
	}

	//// 'HomePosition'.
	public ParameterAccessor<double> HomePosition
	{
		get
		{
			return new ParameterAccessor<double>(this, "HomePosition");
		}
	}

	//// 'HomeDirectionPositive'.
	public ParameterAccessor<bool> HomeDirectionPositive
	{
		get
		{
			// Declared as bool, so the accessor handles this parameter as true or false, unlike
			// the double-typed home speed and position next to it.
			return new ParameterAccessor<bool>(this, "HomeDirectionPositive");
		}
	}

	//// 'ConversionFactor'.
	public ParameterAccessor<double> ConversionFactor
	{
		get
		{
			return new ParameterAccessor<double>(this, "ConversionFactor");
		}
	}

	//// 'ActualPosition'.
	public ParameterAccessor<double> ActualPosition
	{
		get
		{
			return new ParameterAccessor<double>(this, "ActualPosition");
		}
	}

	//// 'PositionMin'.
	public ParameterAccessor<double> PositionMin
	{
		get
		{
			// PositionMin and PositionMax are independent keys; nothing in this class checks that
			// the minimum lies below the maximum.
			return new ParameterAccessor<double>(this, "PositionMin");
		}
	}

	//// 'PositionMax'.
	public ParameterAccessor<double> PositionMax
	{
		get
		{
			return new ParameterAccessor<double>(this, "PositionMax");
		}
	}

	//// 'ModuloPositionMin'.
	public ParameterAccessor<double> ModuloPositionMin
	{
		get
		{
			// Likewise, nothing here relates the modulo bounds to each other or to PositionMin and
			// PositionMax; each is read through its own key.
			return new ParameterAccessor<double>(this, "ModuloPositionMin");
		}
	}

	//// 'ModuloPositionMax'.
	public ParameterAccessor<double> ModuloPositionMax
	{
		get
		{
			return new ParameterAccessor<double>(this, "ModuloPositionMax");
		}
	}

	//// 'VelocityMax'.
	public ParameterAccessor<double> VelocityMax
	{
		get
		{
			return new ParameterAccessor<double>(this, "VelocityMax");
		}
	}

	//// 'AccelerationMax'.
	public ParameterAccessor<double> AccelerationMax
	{
		get
		{
			return new ParameterAccessor<double>(this, "AccelerationMax");
		}
	}

	//// 'DecelerationMax'.
	public ParameterAccessor<double> DecelerationMax
	{
		get
		{
			return new ParameterAccessor<double>(this, "DecelerationMax");
		}
	}

	//// 'FullStepSpeed'.
	public ParameterAccessor<double> FullStepSpeed
	{
		get
		{
			return new ParameterAccessor<double>(this, "FullStepSpeed");
		}
	}

	//// 'AccelerationCurrent'.
	public ParameterAccessor<double> AccelerationCurrent
	{
		get
		{
			return new ParameterAccessor<double>(this, "AccelerationCurrent");
		}
	}

	//// 'DecelerationCurrent'.
	public ParameterAccessor<double> DecelerationCurrent
	{
		get
		{
			return new ParameterAccessor<double>(this, "DecelerationCurrent");
		}
	}

	//// 'MotorNumberOfPolePairs'.
	public ParameterAccessor<int> MotorNumberOfPolePairs
	{
		get
		{
			// The only int-typed accessor in this class; every other numeric parameter here uses
			// double.
			return new ParameterAccessor<int>(this, "MotorNumberOfPolePairs");
		}
	}

	//// 'MotorInvertDirection'.
	public ParameterAccessor<bool> MotorInvertDirection
	{
		get
		{
			// Bool accessor; the key string must match the stored parameter name exactly for the
			// accessor to refer to it.
			return new ParameterAccessor<bool>(this, "MotorInvertDirection");
		}
	}

	//// 'MotorMoveCurrent'.
	public ParameterAccessor<double> MotorMoveCurrent
	{
		get
		{
			return new ParameterAccessor<double>(this, "MotorMoveCurrent");
		}
	}

	//// 'MotorStandstillCurrent'.
	public ParameterAccessor<double> MotorStandstillCurrent
	{
		get
		{
			return new ParameterAccessor<double>(this, "MotorStandstillCurrent");
		}
	}

	//// 'PhaseResistanceRm'.
	public ParameterAccessor<double> PhaseResistanceRm
	{
		get
		{
			return new ParameterAccessor<double>(this, "PhaseResistanceRm");
		}
	}

	//// 'PhaseInductanceLm'.
	public ParameterAccessor<double> PhaseInductanceLm
	{
		get
		{
			return new ParameterAccessor<double>(this, "PhaseInductanceLm");
		}
	}

	//// 'ElectricalConstantKe'.
	public ParameterAccessor<double> ElectricalConstantKe
	{
		get
		{
			return new ParameterAccessor<double>(this, "ElectricalConstantKe");
		}
	}

	//// 'KThermal'.
	public ParameterAccessor<double> KThermal
	{
		get
		{
			return new ParameterAccessor<double>(this, "KThermal");
		}
	}

	//// 'OverCurrentThreshold'.
	public ParameterAccessor<double> OverCurrentThreshold
	{
		get
		{
			return new ParameterAccessor<double>(this, "OverCurrentThreshold");
		}
	}

	//// 'StallThreshold'.
	public ParameterAccessor<double> StallThreshold
	{
		get
		{
			return new ParameterAccessor<double>(this, "StallThreshold");
		}
	}

	//// 'MechanicalSettlingTime'.
	public ParameterAccessor<double> MechanicalSettlingTime
	{
		get
		{
			// Last accessor of the class; each one follows the same pattern, so a new parameter
			// needs a property returning a ParameterAccessor with its type and key.
			return new ParameterAccessor<double>(this, "MechanicalSettlingTime");
		}
	}
	}
}
