/*
 * Declares the Wait activity, which runs locally through ILocalActivityExecution. It reports a
 * status message naming its Time quantity, then blocks the executing thread for that duration.
 */
using System.Threading;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Activity = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "Wait")]
    public class Wait : Activity, ILocalActivityExecution
    {
        public Wait(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal Wait(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public Wait()
        {
        }

        public static string TypeName
        {
            get { return "Wait"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads this class's own attribute by reflection and takes element zero.
            get { return ((DriverModelObjectAttribute[])typeof(Wait).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public Quantity Time
        {
            get
            {
                Quantity value;
                // Returns null when no Time entry has been stored.
                if (base.TryGetValue("Time", out value))
                    return value;
                return null;
            }
            set { base["Time"] = value; }
        }

        public IParameterDefinition Time_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Time"); }
        }

        void ILocalActivityExecution.Execute()
        {
            Quantity time = this.Time;
            // The quantity is formatted straight into the message, so its text form is what the
            // status line shows.
            this.ExecutionSession.SendStatusMessageByText(string.Format("Waiting {0}", time));
            // Thread.Sleep blocks the calling thread for the full converted duration, so nothing
            // else runs on that thread until the wait ends.
            Thread.Sleep(time.ToTimeSpan());
        }
    }
}
