/*
 * Declares the StartTimer activity, which runs locally through ILocalActivityExecution instead of
 * carrying only parameters. It reads the integer Timer id and sends a status message. It then
 * registers a new TimerWaitHandler under that id in the static TimerWaitHandler.Timers table,
 * where WaitForTimer later finds it by the same id, and starts it.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Activity = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "StartTimer")]
    public class StartTimer : Activity, ILocalActivityExecution
    {
        public StartTimer(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal StartTimer(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public StartTimer()
        {
        }

        public static string TypeName
        {
            get { return "StartTimer"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reflection read of this class's own attribute at index zero.
            get { return ((DriverModelObjectAttribute[])typeof(StartTimer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public int? Timer
        {
            get
            {
                int value;
                // Null means no Timer id has been stored.
                if (base.TryGetValue("Timer", out value))
                    return value;
                return null;
            }
            set { base["Timer"] = value; }
        }

        public IParameterDefinition Timer_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Timer"); }
        }

        void ILocalActivityExecution.Execute()
        {
            int? timer = this.Timer;
            // A missing id is rejected with an exception before any message is sent or any handler
            // is created.
            if (!timer.HasValue)
                throw new InvalidOperationException("Timer not set");
            int not_null_timer = this.Timer.Value;
            this.ExecutionSession.SendStatusMessageByText(string.Format("Starting Timer [{0}]", not_null_timer));
            // The handler is placed in the shared table before Start is called.
            TimerWaitHandler timerWaitHandler = new TimerWaitHandler(not_null_timer);
            TimerWaitHandler.Timers[not_null_timer] = timerWaitHandler;
            // Starting happens last, after the handler is already reachable through the table.
            timerWaitHandler.Start();
        }
    }
}
