/*
 * Pairs the activity description data with the activity data for one call node; only the
 * constructor sets the two properties.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis
{
	internal class CallNodeContext
	{
		internal CallNodeContext(IActivityDescriptionData activityDescriptionData, IActivityData activityData)

		{
				ActivityDescriptionData = activityDescriptionData;
				ActivityData = activityData;
		}

		public IActivityDescriptionData ActivityDescriptionData { get; private set; }
		public IActivityData ActivityData { get; private set; }
	}
}
