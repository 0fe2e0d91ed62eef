using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Aspirates liquid from a solvent port and delivers it to a delivery port
	/// using the specified dilutor.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "DeliverLiquidDilutor")]
	public class DeliverLiquidDilutor : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. The seven accessors below address
		/// its parameters by their string names.
		/// </summary>
		internal DeliverLiquidDilutor(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new DeliverLiquidDilutor activity instance.
		/// </summary>
		public DeliverLiquidDilutor() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// The registration name is read from the attribute. Keep "DeliverLiquidDilutor"
			// matched with what the control layer registers.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Searches only attributes declared on this class. If the attribute is missing, index
			// 0 throws. If it is of another type, "as" gives null.
			get { return typeof(DeliverLiquidDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
		}

		/// <summary>
		/// Access to Dilutor parameter.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Dilutor { get { return new ParameterAccessor<MachineObjectReference>(this, "Dilutor"); } }
		/// <summary>
		/// Access to Volume parameter.
		/// </summary>
		public ParameterAccessor<Double> Volume { get { return new ParameterAccessor<Double>(this, "Volume"); } }
		/// <summary>
		/// Access to AspirateFlowRate parameter.
		/// </summary>
		public ParameterAccessor<Double> AspirateFlowRate { get { return new ParameterAccessor<Double>(this, "AspirateFlowRate"); } }
		/// <summary>
		/// Access to AspiratePullupDelay parameter.
		/// </summary>
		public ParameterAccessor<Double> AspiratePullupDelay { get { return new ParameterAccessor<Double>(this, "AspiratePullupDelay"); } }
		/// <summary>
		/// Access to DispenseFlowRate parameter.
		/// </summary>
		public ParameterAccessor<Double> DispenseFlowRate { get { return new ParameterAccessor<Double>(this, "DispenseFlowRate"); } }
		/// <summary>
		/// Access to SolventPort parameter.
		/// </summary>
		public ParameterAccessor<Int32> SolventPort { get { return new ParameterAccessor<Int32>(this, "SolventPort"); } }
		/// <summary>
		/// Access to DeliveryPort parameter.
		/// </summary>
		public ParameterAccessor<Int32> DeliveryPort { get { return new ParameterAccessor<Int32>(this, "DeliveryPort"); } }
	}
}
