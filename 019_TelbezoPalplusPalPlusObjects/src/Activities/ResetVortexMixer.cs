using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// ResetVortexMixer Class
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetVortexMixer")]
    public class ResetVortexMixer : ActivityData
    {
        /// <summary>
        /// ResetVortexMixer Class
        /// </summary>
        internal ResetVortexMixer(ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// ResetVortexMixer Class
        /// </summary>
        public ResetVortexMixer() { }

        /// <summary>
        /// TypeName
        /// </summary>
		public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Metadata
        /// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(ResetVortexMixer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }

    }
}
