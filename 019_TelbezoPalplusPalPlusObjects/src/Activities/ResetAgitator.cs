using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// ResetAgitator Class
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ResetAgitator")]
    public class ResetAgitator : ActivityData
    {
        /// <summary>
        /// ResetAgitator Class
        /// </summary>
        internal ResetAgitator(ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// ResetAgitator Class
        /// </summary>
        public ResetAgitator() { }

        /// <summary>
        /// TypeName
        /// </summary>
		public static string TypeName { get { return Metadata.Name; } }

        /// <summary>
        /// Metadata
        /// </summary>
		private static ModelObjectAttribute Metadata { get { return typeof(ResetAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }

    }
}
