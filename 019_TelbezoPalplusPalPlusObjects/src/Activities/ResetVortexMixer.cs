using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Javascript;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.SystemBase.ScriptEngine;
using Telbezo.Palplus.SystemBase.ScriptEngine.Generator;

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
