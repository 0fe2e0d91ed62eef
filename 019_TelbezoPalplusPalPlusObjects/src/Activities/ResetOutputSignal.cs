using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// ResetOutputSignal Class
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetOutputSignal")]
    public class ResetOutputSignal : ActivityData
    {
        /// <summary>
        /// ResetOutputSignal Class
        /// </summary>
        internal ResetOutputSignal(ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// ResetOutputSignal Class
        /// </summary>
        public ResetOutputSignal() { }

        /// <summary>
        /// TypeName
        /// </summary>
		public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Metadata
        /// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(ResetOutputSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }

    }
}
