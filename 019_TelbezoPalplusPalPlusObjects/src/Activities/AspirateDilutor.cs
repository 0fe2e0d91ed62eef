using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using System;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
	/// <summary>
	/// Aspirates liquid into a dilutor.
	/// </summary>
	[ModelObject(ModelObjectType.Activity, "AspirateDilutor")]
	public class AspirateDilutor : ActivityData
	{
		/// <summary>
		/// Typed view over an ActivityData that already exists. Each accessor below creates a new
		/// ParameterAccessor that looks its parameter up by string key.
		/// </summary>
		internal AspirateDilutor(ActivityData dataObject) : base(dataObject){ }

		/// <summary>
		/// Create a new AspirateDilutor activity instance.
		/// </summary>
		public AspirateDilutor() : base() { }

		/// <summary>
		/// Returns the name of the type.
		/// </summary>
		public static string TypeName
		{
			// Returns "AspirateDilutor" from the attribute. Code that looks activities up by name
			// depends on this value, not on the class identifier.
			get { return Metadata.Name; }
		}

		private static ModelObjectAttribute Metadata
		{
			// Reflection runs on every access. An absent attribute makes index 0 throw, and a
			// different attribute type makes the cast return null.
			get { return typeof(AspirateDilutor).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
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
		/// Access to FlowRate parameter.
		/// </summary>
		public ParameterAccessor<Double> FlowRate { get { return new ParameterAccessor<Double>(this, "FlowRate"); } }
		/// <summary>
		/// Access to OverfillRate parameter.
		/// </summary>
		public ParameterAccessor<Double> OverfillRate { get { return new ParameterAccessor<Double>(this, "OverfillRate"); } }
		/// <summary>
		/// Access to PullupDelay parameter.
		/// </summary>
		public ParameterAccessor<Double> PullupDelay { get { return new ParameterAccessor<Double>(this, "PullupDelay"); } }
	}
}
