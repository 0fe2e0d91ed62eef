/*
 * Declares the parameterless Reset activity, which only registers its name through the attribute
 * and TypeName.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "Reset")]
    public class Reset : Activity
    {
        public Reset(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal Reset(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public Reset()
        {
        }

        public static string TypeName
        {
            get { return "Reset"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Takes the first DriverModelObject attribute declared on this class, so that
            // attribute must remain.
            get { return ((DriverModelObjectAttribute[])typeof(Reset).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }
    }
}
