/*
 * Concrete activity that can only be built from ActivityData; all of its behavior comes from
 * Activity.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    class DynamicActivity  : Activity
    {
        internal DynamicActivity(ActivityData data) :base(data) { }

    }
}
