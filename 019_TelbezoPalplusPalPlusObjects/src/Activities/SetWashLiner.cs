using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// SetWashLiner Class
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "SetWashLiner")]
    public class SetWashLiner : ActivityData
    {
        /// <summary>
        /// SetWashLiner Class
        /// </summary>
        internal SetWashLiner(ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// SetWashLiner Class
        /// </summary>
        public SetWashLiner() { }

        /// <summary>
        /// TypeName
        /// </summary>
		public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Metadata
        /// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(SetWashLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }



		/// <summary>
		/// Target
		/// </summary>
		public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target { get { return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target"); } }



		/// <summary>
		/// FlowRate
		/// </summary>
		public ParameterAccessor<double> FlowRate { get { return new ParameterAccessor<double>(this, "FlowRate"); } }



		/// <summary>
		/// State
		/// </summary>
		public ParameterAccessor<bool> State { get { return new ParameterAccessor<bool>(this, "State"); } }

    }
}
