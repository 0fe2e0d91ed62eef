/*
 * A concrete activity built straight from ActivityData with no execution session, so its Execute
 * throws.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    internal class DynamicActivity: Activity
    {
        internal DynamicActivity(ActivityData data)
            : base(data)
        {
        }
    }
}
