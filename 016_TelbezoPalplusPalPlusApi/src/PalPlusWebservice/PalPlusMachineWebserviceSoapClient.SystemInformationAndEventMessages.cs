/*
 * Forwards calls for tool EEPROM access, collision avoidance, terminal-operation mode, event
 * messages, data version, protocol lines, system information and machine-object lookup to the SOAP
 * service, through the channel that ClientBase holds. Most operations come in three shapes: a
 * blocking call, a Begin/End pair built on IAsyncResult, and an event-based XxxAsync method. The
 * event-based path runs through ClientBase.InvokeAsync, which calls the OnBeginXxx adapter with a
 * packed argument array. It later calls OnEndXxx to turn the reply into an object array, then
 * posts OnXxxCompleted, which raises the public XxxCompleted event. Operations that use wrapped
 * messages build a Request object, go through the explicit interface member, and unwrap the
 * Response.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        
        /// <summary>
        /// Completion callback posted by InvokeAsync once the DisableToolEepromAccess call has
        /// ended or failed. It is reached only through the SendOrPostCallback cached in
        /// onDisableToolEepromAccessCompletedDelegate, so it runs on the context that InvokeAsync
        /// captured when the call started.
        /// </summary>
        private void OnDisableToolEepromAccessCompleted(object state) {
            // With no subscriber the outcome is dropped, including any error recorded in the
            // completion state, because nothing else reads it.
            if ((this.DisableToolEepromAccessCompleted != null)) {
                // The state object is always the InvokeAsyncCompletedEventArgs that ClientBase
                // built for this call, so the direct cast holds on this path.
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // The operation has no reply value, so only the error, the cancel flag and the
                // caller's user state are passed on, in a plain AsyncCompletedEventArgs.
                this.DisableToolEepromAccessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state, so subscribers cannot tell
        /// overlapping calls apart by UserState.
        /// </summary>
        public void DisableToolEepromAccessAsync(ReferenceType robotArm) {
            this.DisableToolEepromAccessAsync(robotArm, null);
        }
        
        /// <summary>
        /// Event-based start: it returns at once, and the result arrives later through
        /// DisableToolEepromAccessCompleted. The userState value comes back unchanged in the event
        /// arguments, which lets a caller match each completion to its call when several are in
        /// flight.
        /// </summary>
        public void DisableToolEepromAccessAsync(ReferenceType robotArm, object userState) {
            // The three delegates are created on first use and cached in fields, so later calls
            // reuse the same instances instead of allocating new ones. The same pattern repeats
            // for every Async method below.
            if ((this.onBeginDisableToolEepromAccessDelegate == null)) {
                this.onBeginDisableToolEepromAccessDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginDisableToolEepromAccess);
            }
            if ((this.onEndDisableToolEepromAccessDelegate == null)) {
                this.onEndDisableToolEepromAccessDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndDisableToolEepromAccess);
            }
            if ((this.onDisableToolEepromAccessCompletedDelegate == null)) {
                this.onDisableToolEepromAccessCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDisableToolEepromAccessCompleted);
            }
            // The argument is boxed into a one-element array. The begin adapter unpacks it by
            // index 0, so the order and count here must match that adapter exactly.
            base.InvokeAsync(this.onBeginDisableToolEepromAccessDelegate, new object[] {
                        robotArm}, this.onEndDisableToolEepromAccessDelegate, this.onDisableToolEepromAccessCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call: the thread waits on the channel until the service replies, and channel
        /// faults surface here as exceptions.
        /// </summary>
        public bool IsToolEepromAccessEnabled(ReferenceType robotArm) {
            return base.Channel.IsToolEepromAccessEnabled(robotArm);
        }
        
        /// <summary>
        /// Begin/End pair for the IAsyncResult pattern; it is hidden from IntelliSense by the
        /// Advanced browsable state but stays public. The caller must hand the returned
        /// IAsyncResult to EndIsToolEepromAccessEnabled to get the bool.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsToolEepromAccessEnabled(ReferenceType robotArm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsToolEepromAccessEnabled(robotArm, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsToolEepromAccessEnabled(System.IAsyncResult result) {
            return base.Channel.EndIsToolEepromAccessEnabled(result);
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate shape that InvokeAsync expects: it turns the
        /// packed object array back into typed arguments.
        /// </summary>
        private System.IAsyncResult OnBeginIsToolEepromAccessEnabled(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast has to name the exact type boxed in IsToolEepromAccessEnabledAsync; a
            // mismatch would throw InvalidCastException when the call starts.
            ReferenceType robotArm = ((ReferenceType)(inValues[0]));
            return this.BeginIsToolEepromAccessEnabled(robotArm, callback, asyncState);
        }
        
        /// <summary>
        /// Adapter with the EndOperationDelegate shape: it finishes the channel call and wraps the
        /// bool in a one-element array. InvokeAsync stores that array as e.Results for the
        /// completed callback.
        /// </summary>
        private object[] OnEndIsToolEepromAccessEnabled(System.IAsyncResult result) {
            // An exception thrown by the service call surfaces here. InvokeAsync records it as the
            // completion error rather than letting it escape to the caller of the Async method.
            bool retVal = this.EndIsToolEepromAccessEnabled(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises IsToolEepromAccessEnabledCompleted with the results array from
        /// OnEndIsToolEepromAccessEnabled, the error, the cancel flag and the user state. When the
        /// call failed, Results is not filled from a reply.
        /// </summary>
        private void OnIsToolEepromAccessEnabledCompleted(object state) {
            if ((this.IsToolEepromAccessEnabledCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.IsToolEepromAccessEnabledCompleted(this, new IsToolEepromAccessEnabledCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the check with a null user state and returns at once; the answer arrives in
        /// IsToolEepromAccessEnabledCompleted.
        /// </summary>
        public void IsToolEepromAccessEnabledAsync(ReferenceType robotArm) {
            this.IsToolEepromAccessEnabledAsync(robotArm, null);
        }
        
        /// <summary>
        /// Wires the cached begin, end and completed delegates to the IsToolEepromAccessEnabled
        /// adapters, then hands the packed robotArm to InvokeAsync.
        /// </summary>
        public void IsToolEepromAccessEnabledAsync(ReferenceType robotArm, object userState) {
            if ((this.onBeginIsToolEepromAccessEnabledDelegate == null)) {
                this.onBeginIsToolEepromAccessEnabledDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginIsToolEepromAccessEnabled);
            }
            if ((this.onEndIsToolEepromAccessEnabledDelegate == null)) {
                this.onEndIsToolEepromAccessEnabledDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndIsToolEepromAccessEnabled);
            }
            if ((this.onIsToolEepromAccessEnabledCompletedDelegate == null)) {
                this.onIsToolEepromAccessEnabledCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsToolEepromAccessEnabledCompleted);
            }
            base.InvokeAsync(this.onBeginIsToolEepromAccessEnabledDelegate, new object[] {
                        robotArm}, this.onEndIsToolEepromAccessEnabledDelegate, this.onIsToolEepromAccessEnabledCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends the flag and returns nothing. It finishes when the service
        /// replies, and any fault is thrown here.
        /// </summary>
        public void EnableCollisionAvoidance(bool enable) {
            base.Channel.EnableCollisionAvoidance(enable);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnableCollisionAvoidance(bool enable, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEnableCollisionAvoidance(enable, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEnableCollisionAvoidance(System.IAsyncResult result) {
            base.Channel.EndEnableCollisionAvoidance(result);
        }
        
        /// <summary>
        /// Unboxes the flag packed by EnableCollisionAvoidanceAsync. For example,
        /// EnableCollisionAvoidanceAsync(true) packs a boxed true at index 0, and this cast reads
        /// it back as true.
        /// </summary>
        private System.IAsyncResult OnBeginEnableCollisionAvoidance(object[] inValues, System.AsyncCallback callback, object asyncState) {
            bool enable = ((bool)(inValues[0]));
            return this.BeginEnableCollisionAvoidance(enable, callback, asyncState);
        }
        
        /// <summary>
        /// The operation returns nothing, so the adapter returns null, and e.Results stays null for
        /// the completed callback.
        /// </summary>
        private object[] OnEndEnableCollisionAvoidance(System.IAsyncResult result) {
            this.EndEnableCollisionAvoidance(result);
            return null;
        }
        
        /// <summary>
        /// Completion for a void operation: the handler gets only the error, the cancel flag and
        /// the user state, and nothing is raised when no handler is attached.
        /// </summary>
        private void OnEnableCollisionAvoidanceCompleted(object state) {
            if ((this.EnableCollisionAvoidanceCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.EnableCollisionAvoidanceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EnableCollisionAvoidanceAsync(bool enable) {
            this.EnableCollisionAvoidanceAsync(enable, null);
        }
        
        /// <summary>
        /// Same lazy-delegate and InvokeAsync sequence as the other Async methods, here carrying
        /// the bool enable value.
        /// </summary>
        public void EnableCollisionAvoidanceAsync(bool enable, object userState) {
            if ((this.onBeginEnableCollisionAvoidanceDelegate == null)) {
                this.onBeginEnableCollisionAvoidanceDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginEnableCollisionAvoidance);
            }
            if ((this.onEndEnableCollisionAvoidanceDelegate == null)) {
                this.onEndEnableCollisionAvoidanceDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndEnableCollisionAvoidance);
            }
            if ((this.onEnableCollisionAvoidanceCompletedDelegate == null)) {
                this.onEnableCollisionAvoidanceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnableCollisionAvoidanceCompleted);
            }
            base.InvokeAsync(this.onBeginEnableCollisionAvoidanceDelegate, new object[] {
                        enable}, this.onEndEnableCollisionAvoidanceDelegate, this.onEnableCollisionAvoidanceCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the terminal-operation flag over the channel and blocks until the service
        /// acknowledges it; a fault is thrown to the caller.
        /// </summary>
        public void SetIsTerminalOperation(bool isTerminalOperation) {
            base.Channel.SetIsTerminalOperation(isTerminalOperation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetIsTerminalOperation(bool isTerminalOperation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetIsTerminalOperation(isTerminalOperation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetIsTerminalOperation(System.IAsyncResult result) {
            base.Channel.EndSetIsTerminalOperation(result);
        }
        
        /// <summary>
        /// Reads index 0 as bool, so the array built in SetIsTerminalOperationAsync must box a bool
        /// in that slot.
        /// </summary>
        private System.IAsyncResult OnBeginSetIsTerminalOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            bool isTerminalOperation = ((bool)(inValues[0]));
            return this.BeginSetIsTerminalOperation(isTerminalOperation, callback, asyncState);
        }
        
        /// <summary>
        /// No reply value is sent back, so null is returned, and only error, cancel and user state
        /// reach SetIsTerminalOperationCompleted.
        /// </summary>
        private object[] OnEndSetIsTerminalOperation(System.IAsyncResult result) {
            this.EndSetIsTerminalOperation(result);
            return null;
        }
        
        /// <summary>
        /// Forwards the outcome of the asynchronous SetIsTerminalOperation call to subscribers. An
        /// error raised by the call is visible only through e.Error here.
        /// </summary>
        private void OnSetIsTerminalOperationCompleted(object state) {
            if ((this.SetIsTerminalOperationCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetIsTerminalOperationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetIsTerminalOperationAsync(bool isTerminalOperation) {
            this.SetIsTerminalOperationAsync(isTerminalOperation, null);
        }
        
        /// <summary>
        /// Caches the delegates on first use, then starts the call with the flag packed at index 0
        /// and the caller's userState passed through.
        /// </summary>
        public void SetIsTerminalOperationAsync(bool isTerminalOperation, object userState) {
            if ((this.onBeginSetIsTerminalOperationDelegate == null)) {
                this.onBeginSetIsTerminalOperationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginSetIsTerminalOperation);
            }
            if ((this.onEndSetIsTerminalOperationDelegate == null)) {
                this.onEndSetIsTerminalOperationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndSetIsTerminalOperation);
            }
            if ((this.onSetIsTerminalOperationCompletedDelegate == null)) {
                this.onSetIsTerminalOperationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetIsTerminalOperationCompleted);
            }
            base.InvokeAsync(this.onBeginSetIsTerminalOperationDelegate, new object[] {
                        isTerminalOperation}, this.onEndSetIsTerminalOperationDelegate, this.onSetIsTerminalOperationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member for the wrapped-message contract: it takes and returns whole
        /// request and response objects, and callers reach it only through the interface type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEventMessagesResponse PalPlusMachineWebserviceSoap.GetEventMessages(GetEventMessagesRequest request) {
            return base.Channel.GetEventMessages(request);
        }
        
        /// <summary>
        /// Builds the wrapped request from the single id, sends it, and unwraps the message array
        /// from the response. For example, GetEventMessages(42) sends a request with currentId 42
        /// and returns whatever array the response carries in GetEventMessagesResult.
        /// </summary>
        public EventMessageType[] GetEventMessages(long currentId) {
            GetEventMessagesRequest inValue = new GetEventMessagesRequest();
            inValue.currentId = currentId;
            // The cast to the interface is required to reach the explicit member; calling
            // GetEventMessages on this class directly would resolve to this long overload instead.
            GetEventMessagesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetEventMessages(inValue);
            // The array comes from the service reply as is; this code adds no null or empty check.
            return retVal.GetEventMessagesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetEventMessages(GetEventMessagesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEventMessages(request, callback, asyncState);
        }
        
        /// <summary>
        /// Begin half of the unwrapped pair: it builds the same request as the blocking call and
        /// starts it through the explicit interface member. The matching EndGetEventMessages must
        /// be used to unwrap the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEventMessages(long currentId, System.AsyncCallback callback, object asyncState) {
            GetEventMessagesRequest inValue = new GetEventMessagesRequest();
            inValue.currentId = currentId;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetEventMessages(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEventMessagesResponse PalPlusMachineWebserviceSoap.EndGetEventMessages(System.IAsyncResult result) {
            return base.Channel.EndGetEventMessages(result);
        }
        
        /// <summary>
        /// Ends the wrapped call through the interface member and returns only the message array
        /// from the response object.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EventMessageType[] EndGetEventMessages(System.IAsyncResult result) {
            GetEventMessagesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetEventMessages(result);
            return retVal.GetEventMessagesResult;
        }
        
        /// <summary>
        /// Unpacks currentId as a boxed long. GetEventMessagesAsync takes a long parameter, so the
        /// boxed value is always a long and the cast holds.
        /// </summary>
        private System.IAsyncResult OnBeginGetEventMessages(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long currentId = ((long)(inValues[0]));
            return this.BeginGetEventMessages(currentId, callback, asyncState);
        }
        
        /// <summary>
        /// Calls the unwrapping End method, so e.Results holds the message array itself rather than
        /// the response object.
        /// </summary>
        private object[] OnEndGetEventMessages(System.IAsyncResult result) {
            EventMessageType[] retVal = this.EndGetEventMessages(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the one-element results array to GetEventMessagesCompletedEventArgs together with
        /// error, cancel flag and user state, and only when a handler is attached.
        /// </summary>
        private void OnGetEventMessagesCompleted(object state) {
            if ((this.GetEventMessagesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEventMessagesCompleted(this, new GetEventMessagesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEventMessagesAsync(long currentId) {
            this.GetEventMessagesAsync(currentId, null);
        }
        
        /// <summary>
        /// Starts the wrapped event-message request without blocking. For example,
        /// GetEventMessagesAsync(42, token) packs {42L}, OnBeginGetEventMessages reads 42 back, and
        /// token returns as e.UserState.
        /// </summary>
        public void GetEventMessagesAsync(long currentId, object userState) {
            if ((this.onBeginGetEventMessagesDelegate == null)) {
                this.onBeginGetEventMessagesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetEventMessages);
            }
            if ((this.onEndGetEventMessagesDelegate == null)) {
                this.onEndGetEventMessagesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetEventMessages);
            }
            if ((this.onGetEventMessagesCompletedDelegate == null)) {
                this.onGetEventMessagesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEventMessagesCompleted);
            }
            base.InvokeAsync(this.onBeginGetEventMessagesDelegate, new object[] {
                        currentId}, this.onEndGetEventMessagesDelegate, this.onGetEventMessagesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with no arguments that returns the long id reported by the service.
        /// </summary>
        public long GetEventMessageId() {
            return base.Channel.GetEventMessageId();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEventMessageId(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEventMessageId(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public long EndGetEventMessageId(System.IAsyncResult result) {
            return base.Channel.EndGetEventMessageId(result);
        }
        
        /// <summary>
        /// The operation takes no arguments, so the values array is ignored; GetEventMessageIdAsync
        /// passes null for it.
        /// </summary>
        private System.IAsyncResult OnBeginGetEventMessageId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetEventMessageId(callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the long id into a one-element array for the completion event arguments.
        /// </summary>
        private object[] OnEndGetEventMessageId(System.IAsyncResult result) {
            long retVal = this.EndGetEventMessageId(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetEventMessageIdCompleted with the boxed id, the error, the cancel flag and the
        /// user state when a handler is attached.
        /// </summary>
        private void OnGetEventMessageIdCompleted(object state) {
            if ((this.GetEventMessageIdCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEventMessageIdCompleted(this, new GetEventMessageIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEventMessageIdAsync() {
            this.GetEventMessageIdAsync(null);
        }
        
        /// <summary>
        /// Starts the id request asynchronously; since there are no inputs, null stands for the
        /// values array in the InvokeAsync call.
        /// </summary>
        public void GetEventMessageIdAsync(object userState) {
            if ((this.onBeginGetEventMessageIdDelegate == null)) {
                this.onBeginGetEventMessageIdDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetEventMessageId);
            }
            if ((this.onEndGetEventMessageIdDelegate == null)) {
                this.onEndGetEventMessageIdDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetEventMessageId);
            }
            if ((this.onGetEventMessageIdCompletedDelegate == null)) {
                this.onGetEventMessageIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEventMessageIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetEventMessageIdDelegate, null, this.onEndGetEventMessageIdDelegate, this.onGetEventMessageIdCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the service's DataVersionType reply directly from the
        /// channel.
        /// </summary>
        public DataVersionType GetDataVersion() {
            return base.Channel.GetDataVersion();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDataVersion(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDataVersion(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataVersionType EndGetDataVersion(System.IAsyncResult result) {
            return base.Channel.EndGetDataVersion(result);
        }
        
        /// <summary>
        /// Ignores inValues, because GetDataVersionAsync starts the call with null in that slot.
        /// </summary>
        private System.IAsyncResult OnBeginGetDataVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetDataVersion(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the DataVersionType reply in a one-element array that becomes e.Results.
        /// </summary>
        private object[] OnEndGetDataVersion(System.IAsyncResult result) {
            DataVersionType retVal = this.EndGetDataVersion(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the results array and the completion state to GetDataVersionCompletedEventArgs,
        /// and does nothing when no handler is attached.
        /// </summary>
        private void OnGetDataVersionCompleted(object state) {
            if ((this.GetDataVersionCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataVersionCompleted(this, new GetDataVersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDataVersionAsync() {
            this.GetDataVersionAsync(null);
        }
        
        /// <summary>
        /// Creates and caches the three delegates on first use, then starts the call with no
        /// argument array and the caller's userState.
        /// </summary>
        public void GetDataVersionAsync(object userState) {
            if ((this.onBeginGetDataVersionDelegate == null)) {
                this.onBeginGetDataVersionDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetDataVersion);
            }
            if ((this.onEndGetDataVersionDelegate == null)) {
                this.onEndGetDataVersionDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetDataVersion);
            }
            if ((this.onGetDataVersionCompletedDelegate == null)) {
                this.onGetDataVersionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataVersionCompleted);
            }
            base.InvokeAsync(this.onBeginGetDataVersionDelegate, null, this.onEndGetDataVersionDelegate, this.onGetDataVersionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the string array sent by the service, unchanged; the array may be empty or null
        /// if the reply carries no lines.
        /// </summary>
        public string[] GetProtocolInformation() {
            return base.Channel.GetProtocolInformation();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProtocolInformation(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProtocolInformation(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetProtocolInformation(System.IAsyncResult result) {
            return base.Channel.EndGetProtocolInformation(result);
        }
        
        /// <summary>
        /// No inputs exist for this operation, so the values array is not read.
        /// </summary>
        private System.IAsyncResult OnBeginGetProtocolInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetProtocolInformation(callback, asyncState);
        }
        
        /// <summary>
        /// Puts the whole string array into slot 0 of the results, so subscribers get the array as
        /// one object.
        /// </summary>
        private object[] OnEndGetProtocolInformation(System.IAsyncResult result) {
            string[] retVal = this.EndGetProtocolInformation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetProtocolInformationCompleted only when a handler is attached; otherwise the
        /// reply and any error are discarded.
        /// </summary>
        private void OnGetProtocolInformationCompleted(object state) {
            if ((this.GetProtocolInformationCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProtocolInformationCompleted(this, new GetProtocolInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProtocolInformationAsync() {
            this.GetProtocolInformationAsync(null);
        }
        
        /// <summary>
        /// Same lazy-delegate setup and null-argument InvokeAsync call as the other parameterless
        /// Async methods.
        /// </summary>
        public void GetProtocolInformationAsync(object userState) {
            if ((this.onBeginGetProtocolInformationDelegate == null)) {
                this.onBeginGetProtocolInformationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetProtocolInformation);
            }
            if ((this.onEndGetProtocolInformationDelegate == null)) {
                this.onEndGetProtocolInformationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetProtocolInformation);
            }
            if ((this.onGetProtocolInformationCompletedDelegate == null)) {
                this.onGetProtocolInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProtocolInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetProtocolInformationDelegate, null, this.onEndGetProtocolInformationDelegate, this.onGetProtocolInformationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the SystemInformationType reply straight from the channel.
        /// </summary>
        public SystemInformationType GetSystemInformation() {
            return base.Channel.GetSystemInformation();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemInformation(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSystemInformation(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SystemInformationType EndGetSystemInformation(System.IAsyncResult result) {
            return base.Channel.EndGetSystemInformation(result);
        }
        
        /// <summary>
        /// No inputs are needed, so the call starts with only the callback and the async state.
        /// </summary>
        private System.IAsyncResult OnBeginGetSystemInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetSystemInformation(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the SystemInformationType reply in a one-element array for
        /// GetSystemInformationCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetSystemInformation(System.IAsyncResult result) {
            SystemInformationType retVal = this.EndGetSystemInformation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the outcome of the asynchronous GetSystemInformation call, with error, cancel
        /// flag and user state, to any attached handler.
        /// </summary>
        private void OnGetSystemInformationCompleted(object state) {
            if ((this.GetSystemInformationCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSystemInformationCompleted(this, new GetSystemInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSystemInformationAsync() {
            this.GetSystemInformationAsync(null);
        }
        
        /// <summary>
        /// Starts the system-information request without blocking; the reply arrives in
        /// GetSystemInformationCompleted.
        /// </summary>
        public void GetSystemInformationAsync(object userState) {
            if ((this.onBeginGetSystemInformationDelegate == null)) {
                this.onBeginGetSystemInformationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetSystemInformation);
            }
            if ((this.onEndGetSystemInformationDelegate == null)) {
                this.onEndGetSystemInformationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetSystemInformation);
            }
            if ((this.onGetSystemInformationCompletedDelegate == null)) {
                this.onGetSystemInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSystemInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetSystemInformationDelegate, null, this.onEndGetSystemInformationDelegate, this.onGetSystemInformationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member for the wrapped GetMachineObjectByName message; it is reached
        /// only by casting to the interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMachineObjectByNameResponse PalPlusMachineWebserviceSoap.GetMachineObjectByName(GetMachineObjectByNameRequest request) {
            return base.Channel.GetMachineObjectByName(request);
        }
        
        /// <summary>
        /// Wraps the name in a request, sends it, and returns the MachineObjectType array from the
        /// response. The name is copied into the request without checks, so a null or empty name
        /// goes to the service as given.
        /// </summary>
        public MachineObjectType[] GetMachineObjectByName(string name) {
            GetMachineObjectByNameRequest inValue = new GetMachineObjectByNameRequest();
            inValue.name = name;
            // The interface cast selects the request-based member; without it the call would bind
            // back to this string overload.
            GetMachineObjectByNameResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetMachineObjectByName(inValue);
            return retVal.GetMachineObjectByNameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetMachineObjectByName(GetMachineObjectByNameRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectByName(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the same request as the blocking call and starts it through the explicit
        /// interface Begin member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectByName(string name, System.AsyncCallback callback, object asyncState) {
            GetMachineObjectByNameRequest inValue = new GetMachineObjectByNameRequest();
            inValue.name = name;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjectByName(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMachineObjectByNameResponse PalPlusMachineWebserviceSoap.EndGetMachineObjectByName(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectByName(result);
        }
        
        /// <summary>
        /// Ends the wrapped call and unwraps the array, so callers of the Begin/End pair never see
        /// the response type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectType[] EndGetMachineObjectByName(System.IAsyncResult result) {
            GetMachineObjectByNameResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjectByName(result);
            return retVal.GetMachineObjectByNameResult;
        }
        
        /// <summary>
        /// Unpacks the name from slot 0; null is a valid string for this cast, so a null name goes
        /// through to the request.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectByName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            return this.BeginGetMachineObjectByName(name, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the unwrapping End method, so e.Results[0] is the MachineObjectType array rather
        /// than the response object.
        /// </summary>
        private object[] OnEndGetMachineObjectByName(System.IAsyncResult result) {
            MachineObjectType[] retVal = this.EndGetMachineObjectByName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetMachineObjectByNameCompletedEventArgs from the results and the completion
        /// state, and skips this when no handler is attached.
        /// </summary>
        private void OnGetMachineObjectByNameCompleted(object state) {
            if ((this.GetMachineObjectByNameCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectByNameCompleted(this, new GetMachineObjectByNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMachineObjectByNameAsync(string name) {
            this.GetMachineObjectByNameAsync(name, null);
        }
        
        /// <summary>
        /// Starts the lookup by name asynchronously, with the name packed as the only element of
        /// the argument array.
        /// </summary>
        public void GetMachineObjectByNameAsync(string name, object userState) {
            if ((this.onBeginGetMachineObjectByNameDelegate == null)) {
                this.onBeginGetMachineObjectByNameDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObjectByName);
            }
            if ((this.onEndGetMachineObjectByNameDelegate == null)) {
                this.onEndGetMachineObjectByNameDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObjectByName);
            }
            if ((this.onGetMachineObjectByNameCompletedDelegate == null)) {
                this.onGetMachineObjectByNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectByNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetMachineObjectByNameDelegate, new object[] {
                        name}, this.onEndGetMachineObjectByNameDelegate, this.onGetMachineObjectByNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member for the wrapped path-lookup message; it passes the request
        /// object to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMachineObjectByNamePathResponse PalPlusMachineWebserviceSoap.GetMachineObjectByNamePath(GetMachineObjectByNamePathRequest request) {
            return base.Channel.GetMachineObjectByNamePath(request);
        }
        
        /// <summary>
        /// Copies the caller's array reference into the request without checking it, then sends it
        /// and returns the MachineObjectType array from the response. For example, a two-element
        /// array of names is sent as two path names in that order.
        /// </summary>
        public MachineObjectType[] GetMachineObjectByNamePath(string[] pathNames) {
            GetMachineObjectByNamePathRequest inValue = new GetMachineObjectByNamePathRequest();
            inValue.pathNames = pathNames;
            // The cast is needed to reach the explicit member that takes the request object
            // instead of the string array.
            GetMachineObjectByNamePathResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetMachineObjectByNamePath(inValue);
            return retVal.GetMachineObjectByNamePathResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetMachineObjectByNamePath(GetMachineObjectByNamePathRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectByNamePath(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the path request from pathNames and starts it through the explicit interface
        /// Begin member; EndGetMachineObjectByNamePath must finish it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectByNamePath(string[] pathNames, System.AsyncCallback callback, object asyncState) {
            GetMachineObjectByNamePathRequest inValue = new GetMachineObjectByNamePathRequest();
            inValue.pathNames = pathNames;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjectByNamePath(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMachineObjectByNamePathResponse PalPlusMachineWebserviceSoap.EndGetMachineObjectByNamePath(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectByNamePath(result);
        }
        
        /// <summary>
        /// Finishes the path lookup through the interface member and returns only the unwrapped
        /// array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectType[] EndGetMachineObjectByNamePath(System.IAsyncResult result) {
            GetMachineObjectByNamePathResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjectByNamePath(result);
            return retVal.GetMachineObjectByNamePathResult;
        }
        
        /// <summary>
        /// Begin adapter in the InvokeAsync shape: it reads slot 0 as a string array and starts the
        /// path lookup.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectByNamePath(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string[] pathNames = ((string[])(inValues[0]));
            return this.BeginGetMachineObjectByNamePath(pathNames, callback, asyncState);
        }
        
        /// <summary>
        /// End adapter in the InvokeAsync shape: it wraps the returned array in a one-element
        /// results array.
        /// </summary>
        private object[] OnEndGetMachineObjectByNamePath(System.IAsyncResult result) {
            MachineObjectType[] retVal = this.EndGetMachineObjectByNamePath(result);
            return new object[] {
                    retVal};
        }
    }
}
