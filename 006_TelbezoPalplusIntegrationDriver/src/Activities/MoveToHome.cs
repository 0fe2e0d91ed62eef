/*
 * Declares the MoveToHome activity, which carries no parameters beyond what Activity provides. It
 * only registers its name through the attribute and TypeName.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "MoveToHome")]
    public class MoveToHome : Activity
    {
        public MoveToHome(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal MoveToHome(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public MoveToHome()
        {
        }

        public static string TypeName
        {
            get { return "MoveToHome"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Takes element zero of this class's own DriverModelObject attributes, so the
            // attribute above must stay on the class.
            get { return ((DriverModelObjectAttribute[])typeof(MoveToHome).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }
    }
}
