/*
 * Declares a driver activity with a Signal module reference that also runs locally through
 * ILocalActivityExecution. Its Execute reads Signal and posts a status message naming it. It then
 * turns the signal's address into a machine object reference and hands that to the driver's signal
 * processor to wait on. The property stores and reads the reference under nameof(Signal) in the
 * base activity's parameter store.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.PalPlusApi;
using System.Runtime.CompilerServices;
using Telbezo.Palplus.Integration.Driver.Direct;



namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Besides deriving from the base activity, this class implements ILocalActivityExecution,
    /// whose Execute is defined explicitly below.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "WaitForSyncSignal")]
    public class WaitForSyncSignal : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity, ILocalActivityExecution
    {
        public WaitForSyncSignal(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        { }

        internal WaitForSyncSignal(ActivityData dataObject)
            : base(dataObject)
        { }

        /// <summary>
        /// Constructor used for deserialization
        /// DO NOT REMOVE!!!
        /// </summary>
        public WaitForSyncSignal() : base() { }

        /// <summary>
        /// Displayed name of internal driver objects for UI rendering.
        /// </summary>
        /// <returns>Display string representing this command.</returns>
        public static string TypeName
        {
            get
            {
                return "WaitForSyncSignal";
            }
        }

        #region DriverModelObjectBase Members

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                object[] attr = typeof(WaitForSyncSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return ((attr != null) && (attr.Length > 0)) ? (attr[0] as DriverModelObjectAttribute) : null;
            }
        }

        #endregion

        #region Properties

        public IModuleReference Signal
        {
            get
            {
                IModuleReference parameter_Signal;
                // An unset Signal reads as null.
                if (base.TryGetValue<IModuleReference>(nameof(Signal), out parameter_Signal))
                    return parameter_Signal;
                return null;
            }
            set
            {
                base[nameof(Signal)] = value;
            }
        }
        public IParameterDefinition Signal_Definition => Definition.GetParameterDefinition(nameof(Signal));
        #endregion

        /// <summary>
        /// Explicit implementation, so Execute is reachable only through an ILocalActivityExecution
        /// reference.
        /// </summary>
        void ILocalActivityExecution.Execute()
        {
            // retrieve parameters
            IModuleReference sensor = this.Signal;

            // Sent before the wait starts; for a reference named X, the text is "Waiting for
            // Signal [X]".
            ExecutionSession.SendStatusMessageByText(string.Format("Waiting for Signal [{0}]", sensor.Name));

            // The reference is built from the module's Address; Name is used only for the message
            // above.
            MachineObjectReference reference = MachineObjectReference.FromAddress(sensor.Address);
            // TimeSpan.FromMilliseconds(-1) equals Timeout.InfiniteTimeSpan, the .NET value for a
            // wait with no time limit.
            this.Driver.SignalProcessor.WaitForSignal(reference, TimeSpan.FromMilliseconds(-1));
        }
    }
}
