/*
 * Declares the WaitForTimer activity, the partner of StartTimer. Its Execute converts the Time and
 * optional Tolerance quantities to TimeSpans and finds the handler that StartTimer stored in the
 * static TimerWaitHandler.Timers table under the same Timer id. It then sends a status message and
 * hands both spans to that handler's Wait. StartTimer must have run for the same id first, or
 * execution stops with an exception.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Activity = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "WaitForTimer")]
    public class WaitForTimer : Activity, ILocalActivityExecution
    {
        public WaitForTimer(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal WaitForTimer(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public WaitForTimer()
        {
        }

        public static string TypeName
        {
            get { return "WaitForTimer"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reflection lookup of the class's own attribute, indexed at zero.
            get { return ((DriverModelObjectAttribute[])typeof(WaitForTimer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public int? Timer
        {
            get
            {
                int value;
                // Null marks a Timer id that was never stored.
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

        public Quantity Time
        {
            get
            {
                Quantity value;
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

        public Quantity Tolerance
        {
            get
            {
                Quantity value;
                // An absent Tolerance is returned as null, which Execute treats as zero.
                if (base.TryGetValue("Tolerance", out value))
                    return value;
                return null;
            }
            set { base["Tolerance"] = value; }
        }

        public IParameterDefinition Tolerance_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Tolerance"); }
        }

        void ILocalActivityExecution.Execute()
        {
            // Nullable Value throws InvalidOperationException when no Timer id is set, so an unset
            // id fails here.
            int timerId = this.Timer.Value;
            TimeSpan time = this.Time.ToTimeSpan();
            // Tolerance is optional: it starts at zero and is replaced only when a Tolerance
            // quantity is stored.
            TimeSpan tolerance = TimeSpan.Zero;
            Quantity quantity = this.Tolerance;
            if (quantity != null)
                tolerance = quantity.ToTimeSpan();
            TimerWaitHandler timerWaitHandler;
            // For example, if StartTimer earlier ran with id 2, Timer 2 finds its handler, while
            // Timer 5 with no matching StartTimer throws "Timer [5] has not been started!".
            if (!TimerWaitHandler.Timers.TryGetValue(timerId, out timerWaitHandler))
                throw new InvalidOperationException(string.Format("Timer [{0}] has not been started!", timerId));
            // The message goes out only after the lookup succeeds, so a missing timer produces no
            // status line.
            this.ExecutionSession.SendStatusMessageByText(string.Format("Wait For Timer [{0}]", timerId));
            // Both spans are passed on to the handler that StartTimer created for this id.
            timerWaitHandler.Wait(time, tolerance);
        }
    }
}
