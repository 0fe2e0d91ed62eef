/*
 * Wraps one activity session opened on the machine's execution service. Activities created here
 * get their machine data from the data service. Before each run their parameters are rewritten as
 * machine data, including machine object references and the session's volatile vials. The vial
 * table maps an origin tray and index to the vial allocated there. Allocation adds to it,
 * recycling removes from it, and Invalidate and Dispose clear it, while a shared counter records
 * whether an Execute call is running. After Dispose, creating, executing and allocating throw
 * ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    /// A direct execution session: one activity session on the machine's execution service, bound to the
    /// session's robot resources. Activities are created and run through it, and the volatile vials it
    /// allocates live as long as it does.
    /// </summary>
    internal class DirectExecutionSession : IDirectExecutionSession
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(DirectExecutionSession).FullName);

        private readonly PalPlusDriver driver;
        private readonly PalPlusDriverDirectService directService;
        private readonly IMachineDataService machineDataService;
        private readonly IActivitySession activitySession;
        private readonly RobotResources resources;
        /// <summary>
        /// Free-form named values that callers keep with the session; the session itself never
        /// reads them.
        /// </summary>
        private readonly Dictionary<string, object> sessionObjects = new Dictionary<string, object>();
        /// <summary>
        /// The vials allocated in this session, by their origin location key (tray and index).
        /// </summary>
        private readonly Dictionary<string, VialReference> vials = new Dictionary<string, VialReference>();
        /// <summary>
        /// Changed only with Interlocked, so calls on several threads keep an exact count; the
        /// obsolete RequestAbort overload polls it.
        /// </summary>
        private int executingCount;
        private bool disposed;

        internal DirectExecutionSession(PalPlusDriver driver, PalPlusDriverDirectService directService, IMachineExecutionService machineExecutionService,
            IMachineDataService machineDataService, string name, RobotResources resources)
        {
            if (driver == null)
                throw new ArgumentNullException("driver");
            if (directService == null)
                throw new ArgumentNullException("directService");
            if (machineExecutionService == null)
                throw new ArgumentNullException("machineExecutionService");
            if (machineDataService == null)
                throw new ArgumentNullException("machineDataService");

            this.driver = driver;
            this.directService = directService;
            this.machineDataService = machineDataService;
            this.resources = resources;
            Name = name;
            // The arguments are stored before the session is opened. A PalException from the
            // machine becomes a DriverOperationFailedException that names the session.
            try
            {
                activitySession = machineExecutionService.BeginActivitySession(driver.ClientId, resources, name);
            }
            catch (PalException exc)
            {
                throw new DriverOperationFailedException("Cannot begin the activity session [" + name + "]! " + exc.Message, exc);
            }
        }

        public string Name { get; private set; }

        /// <summary>
        /// The cast keeps the numeric value of the session's RobotResources.
        /// </summary>
        public PalPlusResourceType ResourceType { get { return (PalPlusResourceType)resources; } }

        /// <summary>
        /// When true, Execute throws a result's runtime error instead of returning the result.
        /// </summary>
        public bool ThrowRuntimeErrorOnExecuteActivity { get; set; }

        /// <summary>
        /// When true, activities that implement ILocalActivityExecution run on the client instead
        /// of on the machine.
        /// </summary>
        public bool ExecuteWaitActivitiesLocallyOnClient { get; set; }

        /// <summary>
        /// True while an Execute call of this session is running.
        /// </summary>
        internal bool IsExecutingActivities { get { return executingCount > 0; } }

        #region session objects

        public object this[string name]
        {
            get
            {
                object value;
                // An unknown name yields null; the setter adds or replaces a value.
                sessionObjects.TryGetValue(name, out value);
                return value;
            }
            set { sessionObjects[name] = value; }
        }

        /// <summary>
        /// Returns a copy of the names, so setting values while enumerating does not break the
        /// enumeration.
        /// </summary>
        public IEnumerable<string> SessionObjectNames { get { return sessionObjects.Keys.ToList(); } }

        #endregion

        #region activities

        public IActivity CreateActivity(string name)
        {
            CheckNotDisposed();
            Activity activity;
            // A generated activity class of that name is preferred; otherwise the activity is dynamic.
            Type type = GetType().Assembly.GetType(DefinitionsManager.ToActivityClassName(name, true), false);
            // A class of that name must also derive from Activity to be used; otherwise the
            // machine's description of the name backs a DynamicActivity. An unknown name throws
            // DriverOperationFailedException in either branch.
            if (type != null && typeof(Activity).IsAssignableFrom(type))
            {
                activity = (Activity)ObjectActivator.NewObject(type);
                activity.ExecutionSession = this;
                InitActivityData(activity);
            }
            else
            {
                activity = new DynamicActivity(new ActivityData(GetActivityDescription(name)));
                activity.ExecutionSession = this;
                InitActivityData(activity);
            }
            return activity;
        }

        public TActivity CreateActivity<TActivity>() where TActivity : IActivity, new()
        {
            CheckNotDisposed();
            TActivity result = new TActivity();
            Activity activity = result as Activity;
            // The new instance is created before the check, so a type that is not an Activity is
            // built and then rejected.
            if (activity == null)
                throw new DriverOperationFailedException("The activity type [" + typeof(TActivity).Name + "] is not a driver activity!");
            activity.ExecutionSession = this;
            InitActivityData(activity);
            return result;
        }

        /// <summary>
        /// Binds the activity to this session's driver and gives it fresh machine data for its activity description.
        /// </summary>
        internal void InitActivityData(Activity activity)
        {
            // The description name comes from the activity's Name, then from a
            // DriverModelObjectAttribute (inherited ones included), and last from the class name.
            string name = activity.Name;
            if (name == null)
            {
                var attributes = activity.GetType().GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
                name = attributes.Length > 0 ? ((DriverModelObjectAttribute)attributes[0]).Name : activity.GetType().Name;
            }
            activity.Driver = driver;
            activity.DefinitionsManager = directService.DefinitionsManager;
            activity.DataObject = new ActivityData(GetActivityDescription(name));
            // Each call gives the activity a new identity.
            activity.ObjectId = Guid.NewGuid();
        }

        private IActivityDescriptionData GetActivityDescription(string name)
        {
            IActivityDescriptionData description = machineDataService.GetActivityDescription(name);
            if (description == null)
                throw new DriverOperationFailedException("The Activity [" + name + "] is unknown to the machine!");
            return description;
        }

        /// <summary>
        /// Writes the activity's parameters into its machine data: references are sent as machine object
        /// references, vials of this session by their (volatile) source.
        /// </summary>
        private ActivityData ToActivityData(Activity activity)
        {
            // A fresh data object from the same description, so values from an earlier run are not
            // carried over.
            var data = new ActivityData(activity.DataObject.ActivityDescription);
            var parameters = (ParameterCollection)activity.Parameters;
            Dictionary<string, object> palPlusValues = parameters.ToPalPlusDictionaryValues();
            foreach (string parameterName in parameters.ParameterNames)
            {
                object value = parameters[parameterName];
                if (value is VialReference)
                {
                    var vial = (VialReference)value;
                    // A vial is checked against this session before its reference object is sent.
                    vial.CheckSession(this);
                    value = vial.ReferenceObject;
                }
                else if (value is IModuleReference)
                {
                    value = ToMachineObjectReference((IModuleReference)value);
                }
                else
                {
                    // Other values come from the PalPlus conversion of the whole collection; a Uri
                    // there is sent as an address reference.
                    value = palPlusValues[parameterName];
                    if (value is Uri)
                        value = MachineObjectReference.FromAddress((Uri)value);
                }
                // A quantity is written in the SI unit of its double parameter, checked against its unit.
                if (value is Base.Units.Quantity)
                    data.SetQuantity(parameterName, (Base.Units.Quantity)value);
                else if (value != null)
                    data.SetValue(parameterName, value);
            }
            // Setting the data clears the activity's parameters, so they are put back from a copy.
            var values = new ParameterCollection(parameters);
            activity.DataObject = data;
            ((ParameterCollection)activity.Parameters).SetValues(values);
            return data;
        }

        private static MachineObjectReference ToMachineObjectReference(IModuleReference reference)
        {
            // A ModuleReference already holds its machine reference; any other implementation is
            // resolved by its address.
            var moduleReference = reference as ModuleReference;
            if (moduleReference != null)
                return moduleReference.ReferenceObject;
            return MachineObjectReference.FromAddress(reference.Address);
        }

        public IActivityResult Execute(IActivity activity)
        {
            CheckNotDisposed();
            if (activity == null)
                throw new ArgumentNullException("activity");
            var act = (Activity)activity;

            // Counted before any work and released in finally, so a failed run also leaves
            // IsExecutingActivities false.
            Interlocked.Increment(ref executingCount);
            try
            {
                ActivityData data = ToActivityData(act);
                IActivityResultData resultData;
                var localExecution = act as ILocalActivityExecution;
                if (localExecution != null && ExecuteWaitActivitiesLocallyOnClient)
                {
                    logger.Trace("Session [{0}] executes [{1}] on the client", Name, act.Name);
                    localExecution.Execute();
                    resultData = data.CreateResultObject(null);
                }
                else
                {
                    logger.Trace("Session [{0}] executes [{1}]", Name, act.Name);
                    // Begin is followed at once by End, so the call blocks until the machine has
                    // finished; the token is kept on the activity.
                    act.SyncToken = activitySession.BeginExecuteActivity(data, null);
                    resultData = activitySession.EndExecuteActivity(act.SyncToken, false);
                }
                UpdateResult(act, resultData);
            }
            catch (PalException exc)
            {
                // Only PalException is wrapped; other exceptions pass through unchanged.
                throw new DriverOperationFailedException("Execution of Activity [" + act.Name + "] failed! " + exc.Message, exc);
            }
            finally
            {
                Interlocked.Decrement(ref executingCount);
            }

            // Vial handling runs only after a successful run, once the counter has been released.
            var volatailHandling = act as ILocalVolatailHandling;
            if (volatailHandling != null)
                volatailHandling.HandleVial();

            if (ThrowRuntimeErrorOnExecuteActivity && act.Result.HasRuntimeError)
                throw act.Result.RuntimeError;
            return act.Result;
        }

        public IEnumerable<IActivityResult> Execute(IActivityBatch activityBatch)
        {
            CheckNotDisposed();
            if (activityBatch == null)
                throw new ArgumentNullException("activityBatch");
            var batch = (ActivityBatch)activityBatch;

            Interlocked.Increment(ref executingCount);
            try
            {
                // Every activity is converted before anything is sent, so one bad parameter stops
                // the whole batch; an item that is not an Activity throws InvalidCastException.
                List<IActivityData> data = batch.Cast<Activity>().Select(a => (IActivityData)ToActivityData(a)).ToList();
                logger.Trace("Session [{0}] executes {1}", Name, batch);
                batch.SyncToken = activitySession.BeginExecuteActivities(data, null);
                batch.UpdateResults(this, activitySession.EndExecuteActivities(batch.SyncToken, false));
            }
            catch (PalException exc)
            {
                throw new DriverOperationFailedException("Execution of " + batch + " failed! " + exc.Message, exc);
            }
            finally
            {
                Interlocked.Decrement(ref executingCount);
            }

            if (ThrowRuntimeErrorOnExecuteActivity)
            {
                // The first failing result in batch order is thrown; null results are skipped.
                IActivityResult failed = batch.Results.FirstOrDefault(r => r != null && r.HasRuntimeError);
                if (failed != null)
                    throw failed.RuntimeError;
            }
            // A copy is returned, so the caller's list does not change with the batch.
            return batch.Results.ToList();
        }

        internal void UpdateResult(Activity activity, IActivityResultData resultData)
        {
            activity.Result = new ActivityResult(activity, resultData);
        }

        #endregion

        #region validation

        public bool Validate(IActivity activity, out IEnumerable<IActivityValidationMessage> validationMessages)
        {
            var messages = new List<IActivityValidationMessage>();
            ValidateActivity((Activity)activity, messages);
            validationMessages = messages;
            // Valid only when no message was collected; unlike Execute, validation does not check
            // whether the session is disposed.
            return messages.Count == 0;
        }

        public bool Validate(IActivityBatch activity, out IEnumerable<IActivityValidationMessage> validationMessages)
        {
            var messages = new List<IActivityValidationMessage>();
            // One shared list collects the messages of all activities in batch order.
            foreach (Activity act in activity)
                ValidateActivity(act, messages);
            validationMessages = messages;
            return messages.Count == 0;
        }

        /// <summary>
        /// Checks a clone, so the activity's own data stays as it is: mandatory parameters without a value or
        /// default, the activity's own local check, and whether its values can be written as machine data.
        /// </summary>
        private void ValidateActivity(Activity activity, List<IActivityValidationMessage> messages)
        {
            // Mandatory checks run only when the definition can be enumerated as parameter
            // definitions.
            var definition = activity.Definition as IEnumerable<IParameterDefinition>;
            if (definition != null)
            {
                foreach (IParameterDefinition parameter in definition)
                {
                    if (parameter.IsMandatory && !parameter.HasDefault && !activity.Parameters.HasParameter(parameter.Name))
                        messages.Add(new ActivityValidationMessage(activity, "The parameter is mandatory.", parameter.Name));
                }
            }

            var localValidation = activity as ILocalValidation;
            if (localValidation != null)
            {
                IActivityValidationMessage message = localValidation.Validate();
                if (message != null)
                    messages.Add(message);
            }

            Activity clone = activity.CloneForValidation();
            // The names are copied first because SetValue changes the collection during the loop.
            // Vials are swapped for their validation clones, so the conversion does not use this
            // session's vials.
            foreach (string parameterName in clone.Parameters.ParameterNames.ToList())
            {
                var vial = clone.Parameters[parameterName] as VialReference;
                if (vial != null)
                    clone.Parameters.SetValue(parameterName, (IModuleReference)vial.CloneForValidation());
            }
            try
            {
                ToActivityData(clone);
            }
            catch (Exception exc)
            {
                // Any exception from the trial conversion becomes a message that names no
                // parameter.
                messages.Add(new ActivityValidationMessage(activity, exc.Message));
            }
        }

        #endregion

        #region vials

        public IVialReference AllocateVial(ISamplePosition position)
        {
            if (position == null)
                throw new ArgumentNullException("position");
            // Uses the position's tray and index with the Default behaviour.
            return AllocateVial(position.Tray, position.Index);
        }

        public IVialReference AllocateVial(IModuleReference trayReference, int index)
        {
            return AllocateVial(trayReference, index, AllocateVialBehavoir.Default);
        }

        public IVialReference AllocateVial(IModuleReference trayReference, int index, AllocateVialBehavoir allocateBehavoir)
        {
            CheckNotDisposed();
            if (trayReference == null)
                throw new ArgumentNullException("trayReference");

            // The key is built from the tray and the index, so the same tray and index always give
            // the same key.
            string key = VialReference.ToKey(trayReference, index);
            VialReference vial;
            if ((allocateBehavoir & AllocateVialBehavoir.ReuseVialsByItsOriginLocation) != 0 && vials.TryGetValue(key, out vial))
                return vial;

            vial = new VialReference(this, trayReference, index);
            // Unless resolution is deferred, reading Source makes the volatile object now. That
            // goes through CreateVolatailObjectReference, whose DriverResourceException is caught
            // below.
            if ((allocateBehavoir & AllocateVialBehavoir.LateResolveVolatileSource) == 0)
            {
                try
                {
                    // Resolves the volatile source now rather than on first use.
                    vial.Source.ToString();
                }
                catch (DriverResourceException)
                {
                    // A tray without volatile objects still gives its plain vial, where that is allowed.
                    if ((allocateBehavoir & AllocateVialBehavoir.AllowNoneVolatileResources) == 0)
                        throw;
                    // The fallback vial has no session and is not entered in the table.
                    return new VialReference(trayReference, index);
                }
            }
            // A new vial replaces any vial already held for that location. The old one is no
            // longer tracked, so recycling it leaves the new entry in place.
            vials[key] = vial;
            return vial;
        }

        /// <summary>
        /// Looks a vial up without allocating; an unknown location gives a new plain vial that is
        /// not registered.
        /// </summary>
        public IVialReference GetVial(IModuleReference trayReference, int index)
        {
            if (trayReference == null)
                throw new ArgumentNullException("trayReference");
            VialReference vial;
            if (vials.TryGetValue(VialReference.ToKey(trayReference, index), out vial))
                return vial;
            return new VialReference(trayReference, index);
        }

        /// <summary>
        /// Creates the volatile vial object for a tray position in the machine's activity session.
        /// </summary>
        internal MachineObjectReference CreateVolatailObjectReference(IModuleReference tray, int index)
        {
            CheckNotDisposed();
            try
            {
                return activitySession.CreateVial(ToMachineObjectReference(tray), index);
            }
            catch (PalException exc)
            {
                // Any PalException becomes a DriverResourceException, the type AllocateVial
                // catches for its non-volatile fallback.
                throw new DriverResourceException(string.Format("Cannot create a volatile vial on [{0}] at {1}: {2}", tray.Name, index, exc.Message), exc);
            }
        }

        /// <summary>
        /// A vial brought back home leaves the session: its volatile source is dropped and its location is free again.
        /// </summary>
        internal void RecycleVial(IVialReference vialReference)
        {
            var vial = vialReference as VialReference;
            // References of other types are ignored.
            if (vial == null)
                return;
            VialReference known;
            // The entry is removed only when it holds this very instance. A newer vial at the same
            // location stays, but the recycled vial is cleared either way.
            if (vials.TryGetValue(vial.OriginLocationKey, out known) && ReferenceEquals(known, vial))
                vials.Remove(vial.OriginLocationKey);
            vial.Clear();
        }

        /// <summary>
        /// The machine state behind this session no longer holds (after a reset): the volatile sources are dropped.
        /// </summary>
        internal void Invalidate()
        {
            // Each vial is cleared before the table is emptied, so references still held elsewhere
            // also lose their volatile source.
            foreach (VialReference vial in vials.Values)
                vial.Clear();
            vials.Clear();
        }

        #endregion

        #region abort and status

        public void RequestAbort()
        {
            // Only asks the machine to abort and returns at once, without waiting for running
            // activities.
            activitySession.RequestAbort();
        }

        [Obsolete("Use RequestAbort() [no waitAndReset attribute] instead. To Reset the Robot use DirectService.Reset()")]
        public void RequestAbort(bool waitAndReset)
        {
            RequestAbort();
            if (waitAndReset)
            {
                // Polls every 50 ms for as long as any Execute call is running, then resets
                // through the direct service.
                while (IsExecutingActivities)
                    Thread.Sleep(50);
                directService.Reset();
            }
        }

        public void SendStatusMessageByKey(string key, params object[] arguments)
        {
            // The key form sends a key with null text; the text form below sends text with a null
            // key. Both carry the driver's client id.
            activitySession.EmitStatusMessage(new StatusMessage(driver.ClientId, key, null, arguments));
        }

        public void SendStatusMessageByText(string messageText, params object[] arguments)
        {
            activitySession.EmitStatusMessage(new StatusMessage(driver.ClientId, null, messageText, arguments));
        }

        #endregion

        private void CheckNotDisposed()
        {
            if (disposed)
                throw new ObjectDisposedException(Name);
        }

        public void Dispose()
        {
            if (disposed)
                return;
            // Set first, so a second call returns at once and later calls that check it fail. The
            // vials are dropped before the machine session closes, and the session is then removed
            // from the service.
            disposed = true;
            Invalidate();
            activitySession.Dispose();
            directService.RemoveSession(this);
        }
    }
}
