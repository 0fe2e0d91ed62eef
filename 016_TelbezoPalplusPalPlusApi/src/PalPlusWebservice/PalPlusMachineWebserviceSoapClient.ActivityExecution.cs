/*
 * Client proxy calls that start, pause, resume and abort activities on the machine web service,
 * switch it into teaching, operation-setup or backup-restore mode, set exclusive or shared access,
 * and fetch system messages, all forwarded to the WCF channel. Each operation is offered as a
 * blocking call, as a Begin/End pair over IAsyncResult, and as an event-based Async method built
 * on ClientBase.InvokeAsync. In the event path, the Async method packs its arguments into an
 * object array and the OnBegin method unpacks it into a Begin call. The OnEnd method finishes the
 * call, and the OnCompleted method raises the matching Completed event. The three delegates for
 * each operation are created on first use and cached in instance fields, so later calls reuse
 * them. Setup mode and system messages go through message-contract request and response types
 * behind explicit interface members.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        
        private System.IAsyncResult OnBeginEnableTeaching(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            TeachingMode mode = ((TeachingMode)(inValues[1]));
            ReferenceType objectReference = ((ReferenceType)(inValues[2]));
            return this.BeginEnableTeaching(clientId, mode, objectReference, callback, asyncState);
        }
        
        /// <summary>
        /// Teaching returns no data, so the result array is null and the completion args carry no
        /// results. If EndEnableTeaching throws a service fault, ClientBase.InvokeAsync catches it
        /// and hands it to the completed callback as Error instead of letting it escape here.
        /// </summary>
        private object[] OnEndEnableTeaching(System.IAsyncResult result) {
            this.EndEnableTeaching(result);
            return null;
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when
        /// EnableTeachingAsync was called, so on a UI thread the handlers run on that thread. When
        /// no handler is attached, the outcome, including any Error, is dropped without notice. The
        /// internal InvokeAsyncCompletedEventArgs is re-wrapped as plain AsyncCompletedEventArgs
        /// because this operation has no result to expose.
        /// </summary>
        private void OnEnableTeachingCompleted(object state) {
            if ((this.EnableTeachingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EnableTeachingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so handlers of EnableTeachingCompleted cannot tell overlapping
        /// calls apart by UserState. Use the four-argument overload when several calls may be in
        /// flight at once.
        /// </summary>
        public void EnableTeachingAsync(System.Guid clientId, TeachingMode mode, ReferenceType objectReference) {
            this.EnableTeachingAsync(clientId, mode, objectReference, null);
        }
        
        /// <summary>
        /// Each delegate is built once on the first call and stored for reuse, so repeated calls
        /// allocate only the argument array. The same three-step setup is repeated for every Async
        /// method below.
        /// </summary>
        public void EnableTeachingAsync(System.Guid clientId, TeachingMode mode, ReferenceType objectReference, object userState) {
            if ((this.onBeginEnableTeachingDelegate == null)) {
                this.onBeginEnableTeachingDelegate = new BeginOperationDelegate(this.OnBeginEnableTeaching);
            }
            if ((this.onEndEnableTeachingDelegate == null)) {
                this.onEndEnableTeachingDelegate = new EndOperationDelegate(this.OnEndEnableTeaching);
            }
            if ((this.onEnableTeachingCompletedDelegate == null)) {
                this.onEnableTeachingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnableTeachingCompleted);
            }
            // The argument order in this array is the contract with OnBeginEnableTeaching. The
            // userState given here comes back unchanged as UserState in the completed event.
            this.InvokeAsync(this.onBeginEnableTeachingDelegate, new object[] {
                        clientId,
                        mode,
                        objectReference}, this.onEndEnableTeachingDelegate, this.onEnableTeachingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies. Faults and communication errors
        /// surface as exceptions from the channel call.
        /// </summary>
        public void ExecuteActivity(System.Guid clientId, ActivityType activityData) {
            base.Channel.ExecuteActivity(clientId, activityData);
        }
        
        /// <summary>
        /// The IAsyncResult returned here must be passed to EndExecuteActivity, which is where any
        /// fault from the call is thrown. EditorBrowsable Advanced hides this pair from the default
        /// member listing, pointing callers to the blocking or event-based forms.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExecuteActivity(System.Guid clientId, ActivityType activityData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecuteActivity(clientId, activityData, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndExecuteActivity(System.IAsyncResult result) {
            base.Channel.EndExecuteActivity(result);
        }
        
        private System.IAsyncResult OnBeginExecuteActivity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            ActivityType activityData = ((ActivityType)(inValues[1]));
            return this.BeginExecuteActivity(clientId, activityData, callback, asyncState);
        }
        
        /// <summary>
        /// No output values, so null is returned. A fault thrown by EndExecuteActivity reaches
        /// subscribers as Error in the completed event.
        /// </summary>
        private object[] OnEndExecuteActivity(System.IAsyncResult result) {
            this.EndExecuteActivity(result);
            return null;
        }
        
        /// <summary>
        /// Raises ExecuteActivityCompleted on the captured context. Subscribers must check Error,
        /// because a failed call still arrives here rather than throwing.
        /// </summary>
        private void OnExecuteActivityCompleted(object state) {
            if ((this.ExecuteActivityCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExecuteActivityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState. Completion is signalled only through the
        /// ExecuteActivityCompleted event, since the method itself returns before the service
        /// replies.
        /// </summary>
        public void ExecuteActivityAsync1(System.Guid clientId, ActivityType activityData) {
            this.ExecuteActivityAsync1(clientId, activityData, null);
        }
        
        /// <summary>
        /// Wires the lazily cached begin, end and completed delegates for ExecuteActivity, then
        /// hands the two arguments to InvokeAsync in the order OnBeginExecuteActivity reads them.
        /// </summary>
        public void ExecuteActivityAsync1(System.Guid clientId, ActivityType activityData, object userState) {
            if ((this.onBeginExecuteActivityDelegate == null)) {
                this.onBeginExecuteActivityDelegate = new BeginOperationDelegate(this.OnBeginExecuteActivity);
            }
            if ((this.onEndExecuteActivityDelegate == null)) {
                this.onEndExecuteActivityDelegate = new EndOperationDelegate(this.OnEndExecuteActivity);
            }
            if ((this.onExecuteActivityCompletedDelegate == null)) {
                this.onExecuteActivityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExecuteActivityCompleted);
            }
            this.InvokeAsync(this.onBeginExecuteActivityDelegate, new object[] {
                        clientId,
                        activityData}, this.onEndExecuteActivityDelegate, this.onExecuteActivityCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking pause request identified only by the client Guid. Any fault propagates to the
        /// caller as an exception.
        /// </summary>
        public void PauseActivityExecution(System.Guid clientId) {
            base.Channel.PauseActivityExecution(clientId);
        }
        
        /// <summary>
        /// Starts the pause call without blocking. The returned IAsyncResult must be completed with
        /// EndPauseActivityExecution.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPauseActivityExecution(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPauseActivityExecution(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPauseActivityExecution(System.IAsyncResult result) {
            base.Channel.EndPauseActivityExecution(result);
        }
        
        private System.IAsyncResult OnBeginPauseActivityExecution(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginPauseActivityExecution(clientId, callback, asyncState);
        }
        
        /// <summary>
        /// Null result array, since pausing returns nothing to the client.
        /// </summary>
        private object[] OnEndPauseActivityExecution(System.IAsyncResult result) {
            this.EndPauseActivityExecution(result);
            return null;
        }
        
        /// <summary>
        /// Raises PauseActivityExecutionCompleted with the error, cancellation flag and user state
        /// taken from InvokeAsync.
        /// </summary>
        private void OnPauseActivityExecutionCompleted(object state) {
            if ((this.PauseActivityExecutionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PauseActivityExecutionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PauseActivityExecutionAsync(System.Guid clientId) {
            this.PauseActivityExecutionAsync(clientId, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other Async methods. The only argument packed is the
        /// client Guid.
        /// </summary>
        public void PauseActivityExecutionAsync(System.Guid clientId, object userState) {
            if ((this.onBeginPauseActivityExecutionDelegate == null)) {
                this.onBeginPauseActivityExecutionDelegate = new BeginOperationDelegate(this.OnBeginPauseActivityExecution);
            }
            if ((this.onEndPauseActivityExecutionDelegate == null)) {
                this.onEndPauseActivityExecutionDelegate = new EndOperationDelegate(this.OnEndPauseActivityExecution);
            }
            if ((this.onPauseActivityExecutionCompletedDelegate == null)) {
                this.onPauseActivityExecutionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPauseActivityExecutionCompleted);
            }
            this.InvokeAsync(this.onBeginPauseActivityExecutionDelegate, new object[] {
                        clientId}, this.onEndPauseActivityExecutionDelegate, this.onPauseActivityExecutionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking resume request, the counterpart of PauseActivityExecution, also keyed only by
        /// the client Guid.
        /// </summary>
        public void ResumeActivityExecution(System.Guid clientId) {
            base.Channel.ResumeActivityExecution(clientId);
        }
        
        /// <summary>
        /// Non-blocking start of the resume call. Pair the result with EndResumeActivityExecution.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResumeActivityExecution(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResumeActivityExecution(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResumeActivityExecution(System.IAsyncResult result) {
            base.Channel.EndResumeActivityExecution(result);
        }
        
        private System.IAsyncResult OnBeginResumeActivityExecution(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginResumeActivityExecution(clientId, callback, asyncState);
        }
        
        private object[] OnEndResumeActivityExecution(System.IAsyncResult result) {
            this.EndResumeActivityExecution(result);
            return null;
        }
        
        /// <summary>
        /// Raises ResumeActivityExecutionCompleted. Without a subscriber, failures of the
        /// asynchronous resume go unreported.
        /// </summary>
        private void OnResumeActivityExecutionCompleted(object state) {
            if ((this.ResumeActivityExecutionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResumeActivityExecutionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResumeActivityExecutionAsync(System.Guid clientId) {
            this.ResumeActivityExecutionAsync(clientId, null);
        }
        
        /// <summary>
        /// Caches the three resume delegates on first use, then starts the call through InvokeAsync
        /// with the given userState.
        /// </summary>
        public void ResumeActivityExecutionAsync(System.Guid clientId, object userState) {
            if ((this.onBeginResumeActivityExecutionDelegate == null)) {
                this.onBeginResumeActivityExecutionDelegate = new BeginOperationDelegate(this.OnBeginResumeActivityExecution);
            }
            if ((this.onEndResumeActivityExecutionDelegate == null)) {
                this.onEndResumeActivityExecutionDelegate = new EndOperationDelegate(this.OnEndResumeActivityExecution);
            }
            if ((this.onResumeActivityExecutionCompletedDelegate == null)) {
                this.onResumeActivityExecutionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResumeActivityExecutionCompleted);
            }
            this.InvokeAsync(this.onBeginResumeActivityExecutionDelegate, new object[] {
                        clientId}, this.onEndResumeActivityExecutionDelegate, this.onResumeActivityExecutionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking abort request carrying only the client Guid, unlike AbortActivitySession, which
        /// also names a session.
        /// </summary>
        public void AbortActivity(System.Guid clientId) {
            base.Channel.AbortActivity(clientId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAbortActivity(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAbortActivity(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAbortActivity(System.IAsyncResult result) {
            base.Channel.EndAbortActivity(result);
        }
        
        private System.IAsyncResult OnBeginAbortActivity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginAbortActivity(clientId, callback, asyncState);
        }
        
        private object[] OnEndAbortActivity(System.IAsyncResult result) {
            this.EndAbortActivity(result);
            return null;
        }
        
        /// <summary>
        /// Raises AbortActivityCompleted with plain AsyncCompletedEventArgs, because abort has no
        /// result.
        /// </summary>
        private void OnAbortActivityCompleted(object state) {
            if ((this.AbortActivityCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AbortActivityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AbortActivityAsync(System.Guid clientId) {
            this.AbortActivityAsync(clientId, null);
        }
        
        /// <summary>
        /// Lazy setup of the abort delegates, followed by InvokeAsync with a one-element argument
        /// array.
        /// </summary>
        public void AbortActivityAsync(System.Guid clientId, object userState) {
            if ((this.onBeginAbortActivityDelegate == null)) {
                this.onBeginAbortActivityDelegate = new BeginOperationDelegate(this.OnBeginAbortActivity);
            }
            if ((this.onEndAbortActivityDelegate == null)) {
                this.onEndAbortActivityDelegate = new EndOperationDelegate(this.OnEndAbortActivity);
            }
            if ((this.onAbortActivityCompletedDelegate == null)) {
                this.onAbortActivityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAbortActivityCompleted);
            }
            this.InvokeAsync(this.onBeginAbortActivityDelegate, new object[] {
                        clientId}, this.onEndAbortActivityDelegate, this.onAbortActivityCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends both the client Guid and the unsigned session number in one blocking call.
        /// </summary>
        public void AbortActivitySession(System.Guid clientId, uint sessionId) {
            base.Channel.AbortActivitySession(clientId, sessionId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAbortActivitySession(System.Guid clientId, uint sessionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAbortActivitySession(clientId, sessionId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAbortActivitySession(System.IAsyncResult result) {
            base.Channel.EndAbortActivitySession(result);
        }
        
        /// <summary>
        /// Index 1 must hold a boxed uint, because unboxing demands the exact type.
        /// AbortActivitySessionAsync boxes its uint parameter, so a sessionId of 7 comes back here
        /// as 7. An int placed in the array instead would make this cast throw.
        /// </summary>
        private System.IAsyncResult OnBeginAbortActivitySession(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            uint sessionId = ((uint)(inValues[1]));
            return this.BeginAbortActivitySession(clientId, sessionId, callback, asyncState);
        }
        
        /// <summary>
        /// Null result array, since aborting a session returns nothing.
        /// </summary>
        private object[] OnEndAbortActivitySession(System.IAsyncResult result) {
            this.EndAbortActivitySession(result);
            return null;
        }
        
        /// <summary>
        /// Raises AbortActivitySessionCompleted. The session number is not in the event args, so
        /// callers that need it should pass it as userState.
        /// </summary>
        private void OnAbortActivitySessionCompleted(object state) {
            if ((this.AbortActivitySessionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AbortActivitySessionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AbortActivitySessionAsync(System.Guid clientId, uint sessionId) {
            this.AbortActivitySessionAsync(clientId, sessionId, null);
        }
        
        /// <summary>
        /// Packs the Guid and then the session number, the order OnBeginAbortActivitySession reads
        /// them in.
        /// </summary>
        public void AbortActivitySessionAsync(System.Guid clientId, uint sessionId, object userState) {
            if ((this.onBeginAbortActivitySessionDelegate == null)) {
                this.onBeginAbortActivitySessionDelegate = new BeginOperationDelegate(this.OnBeginAbortActivitySession);
            }
            if ((this.onEndAbortActivitySessionDelegate == null)) {
                this.onEndAbortActivitySessionDelegate = new EndOperationDelegate(this.OnEndAbortActivitySession);
            }
            if ((this.onAbortActivitySessionCompletedDelegate == null)) {
                this.onAbortActivitySessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAbortActivitySessionCompleted);
            }
            this.InvokeAsync(this.onBeginAbortActivitySessionDelegate, new object[] {
                        clientId,
                        sessionId}, this.onEndAbortActivitySessionDelegate, this.onAbortActivitySessionCompletedDelegate, userState);
        }

        /// <summary>
        /// The contract declares this operation with SetOperationSetupMode request and
        /// SetOperationSetupMode1 reply messages. Implementing it explicitly keeps that
        /// message-level signature off the public surface, where the Guid overloads below stand in
        /// for it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetOperationSetupMode1 PalPlusMachineWebserviceSoap.EnterOperationSetupMode(SetOperationSetupMode request) {
            return base.Channel.EnterOperationSetupMode(request);
        }

        /// <summary>
        /// Wraps the Guid in a new request message. The cast to the interface is needed to reach
        /// the explicitly implemented member. The reply message is received but nothing from it is
        /// handed back, so the method returns void.
        /// </summary>
        public void EnterOperationSetupMode(System.Guid clientId) {
            SetOperationSetupMode inValue = new SetOperationSetupMode();
            inValue.clientId = clientId;
            SetOperationSetupMode1 retVal = ((PalPlusMachineWebserviceSoap)(this)).EnterOperationSetupMode(inValue);
        }

        /// <summary>
        /// Message-level begin, reachable only through the interface. It forwards the already built
        /// request to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginEnterOperationSetupMode(SetOperationSetupMode request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEnterOperationSetupMode(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the request message from the Guid, then starts the call through the explicit
        /// interface member. The result must go to EndEnterOperationSetupMode.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnterOperationSetupMode(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            SetOperationSetupMode inValue = new SetOperationSetupMode();
            inValue.clientId = clientId;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginEnterOperationSetupMode(inValue, callback, asyncState);
        }

        /// <summary>
        /// Completes the message-level call and returns the reply message to the wrapper below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetOperationSetupMode1 PalPlusMachineWebserviceSoap.EndEnterOperationSetupMode(System.IAsyncResult result) {
            return base.Channel.EndEnterOperationSetupMode(result);
        }
        
        /// <summary>
        /// Completes the call and discards the reply message. A fault from the service is still
        /// thrown from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEnterOperationSetupMode(System.IAsyncResult result) {
            ((PalPlusMachineWebserviceSoap)(this)).EndEnterOperationSetupMode(result);
        }
        
        private System.IAsyncResult OnBeginEnterOperationSetupMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginEnterOperationSetupMode(clientId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null even though a reply message exists, because the public End method exposes
        /// nothing from it.
        /// </summary>
        private object[] OnEndEnterOperationSetupMode(System.IAsyncResult result) {
            this.EndEnterOperationSetupMode(result);
            return null;
        }
        
        /// <summary>
        /// Raises EnterOperationSetupModeCompleted with plain completion args, without result data.
        /// </summary>
        private void OnEnterOperationSetupModeCompleted(object state) {
            if ((this.EnterOperationSetupModeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EnterOperationSetupModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EnterOperationSetupModeAsync(System.Guid clientId) {
            this.EnterOperationSetupModeAsync(clientId, null);
        }
        
        /// <summary>
        /// Same cached-delegate setup, passing only the client Guid through InvokeAsync.
        /// </summary>
        public void EnterOperationSetupModeAsync(System.Guid clientId, object userState) {
            if ((this.onBeginEnterOperationSetupModeDelegate == null)) {
                this.onBeginEnterOperationSetupModeDelegate = new BeginOperationDelegate(this.OnBeginEnterOperationSetupMode);
            }
            if ((this.onEndEnterOperationSetupModeDelegate == null)) {
                this.onEndEnterOperationSetupModeDelegate = new EndOperationDelegate(this.OnEndEnterOperationSetupMode);
            }
            if ((this.onEnterOperationSetupModeCompletedDelegate == null)) {
                this.onEnterOperationSetupModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnterOperationSetupModeCompleted);
            }
            this.InvokeAsync(this.onBeginEnterOperationSetupModeDelegate, new object[] {
                        clientId}, this.onEndEnterOperationSetupModeDelegate, this.onEnterOperationSetupModeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking switch into backup-restore mode, sent directly on the channel without a
        /// wrapping message.
        /// </summary>
        public void EnterBackupRestoreMode(System.Guid clientId) {
            base.Channel.EnterBackupRestoreMode(clientId);
        }
        
        /// <summary>
        /// Starts the backup-restore mode call. The IAsyncResult must be completed with
        /// EndEnterBackupRestoreMode.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnterBackupRestoreMode(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEnterBackupRestoreMode(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEnterBackupRestoreMode(System.IAsyncResult result) {
            base.Channel.EndEnterBackupRestoreMode(result);
        }
        
        private System.IAsyncResult OnBeginEnterBackupRestoreMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginEnterBackupRestoreMode(clientId, callback, asyncState);
        }
        
        private object[] OnEndEnterBackupRestoreMode(System.IAsyncResult result) {
            this.EndEnterBackupRestoreMode(result);
            return null;
        }
        
        /// <summary>
        /// Raises EnterBackupRestoreModeCompleted, where any service fault appears as Error.
        /// </summary>
        private void OnEnterBackupRestoreModeCompleted(object state) {
            if ((this.EnterBackupRestoreModeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EnterBackupRestoreModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EnterBackupRestoreModeAsync(System.Guid clientId) {
            this.EnterBackupRestoreModeAsync(clientId, null);
        }
        
        /// <summary>
        /// Caches the backup-restore delegates on first use, then starts the call with a
        /// one-element argument array.
        /// </summary>
        public void EnterBackupRestoreModeAsync(System.Guid clientId, object userState) {
            if ((this.onBeginEnterBackupRestoreModeDelegate == null)) {
                this.onBeginEnterBackupRestoreModeDelegate = new BeginOperationDelegate(this.OnBeginEnterBackupRestoreMode);
            }
            if ((this.onEndEnterBackupRestoreModeDelegate == null)) {
                this.onEndEnterBackupRestoreModeDelegate = new EndOperationDelegate(this.OnEndEnterBackupRestoreMode);
            }
            if ((this.onEnterBackupRestoreModeCompletedDelegate == null)) {
                this.onEnterBackupRestoreModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnterBackupRestoreModeCompleted);
            }
            this.InvokeAsync(this.onBeginEnterBackupRestoreModeDelegate, new object[] {
                        clientId}, this.onEndEnterBackupRestoreModeDelegate, this.onEnterBackupRestoreModeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking request for exclusive access for this client Guid. SetSharedAccess below is the
        /// matching request for shared access.
        /// </summary>
        public void SetExclusiveAccess(System.Guid clientId) {
            base.Channel.SetExclusiveAccess(clientId);
        }
        
        /// <summary>
        /// Non-blocking start of the exclusive-access request, to be finished with
        /// EndSetExclusiveAccess.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetExclusiveAccess(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetExclusiveAccess(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetExclusiveAccess(System.IAsyncResult result) {
            base.Channel.EndSetExclusiveAccess(result);
        }
        
        private System.IAsyncResult OnBeginSetExclusiveAccess(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginSetExclusiveAccess(clientId, callback, asyncState);
        }
        
        private object[] OnEndSetExclusiveAccess(System.IAsyncResult result) {
            this.EndSetExclusiveAccess(result);
            return null;
        }
        
        /// <summary>
        /// Raises SetExclusiveAccessCompleted. Subscribers learn of a refused or failed request
        /// only through Error.
        /// </summary>
        private void OnSetExclusiveAccessCompleted(object state) {
            if ((this.SetExclusiveAccessCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetExclusiveAccessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetExclusiveAccessAsync(System.Guid clientId) {
            this.SetExclusiveAccessAsync(clientId, null);
        }
        
        /// <summary>
        /// Lazy creation of the exclusive-access delegates, followed by InvokeAsync with the client
        /// Guid.
        /// </summary>
        public void SetExclusiveAccessAsync(System.Guid clientId, object userState) {
            if ((this.onBeginSetExclusiveAccessDelegate == null)) {
                this.onBeginSetExclusiveAccessDelegate = new BeginOperationDelegate(this.OnBeginSetExclusiveAccess);
            }
            if ((this.onEndSetExclusiveAccessDelegate == null)) {
                this.onEndSetExclusiveAccessDelegate = new EndOperationDelegate(this.OnEndSetExclusiveAccess);
            }
            if ((this.onSetExclusiveAccessCompletedDelegate == null)) {
                this.onSetExclusiveAccessCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetExclusiveAccessCompleted);
            }
            this.InvokeAsync(this.onBeginSetExclusiveAccessDelegate, new object[] {
                        clientId}, this.onEndSetExclusiveAccessDelegate, this.onSetExclusiveAccessCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking request for shared access. Like the other calls, it sends only the client Guid.
        /// </summary>
        public void SetSharedAccess(System.Guid clientId) {
            base.Channel.SetSharedAccess(clientId);
        }
        
        /// <summary>
        /// Starts the shared-access request. Complete it with EndSetSharedAccess.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSharedAccess(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSharedAccess(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetSharedAccess(System.IAsyncResult result) {
            base.Channel.EndSetSharedAccess(result);
        }
        
        private System.IAsyncResult OnBeginSetSharedAccess(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginSetSharedAccess(clientId, callback, asyncState);
        }
        
        private object[] OnEndSetSharedAccess(System.IAsyncResult result) {
            this.EndSetSharedAccess(result);
            return null;
        }
        
        /// <summary>
        /// Raises SetSharedAccessCompleted with error, cancellation and user state from
        /// InvokeAsync.
        /// </summary>
        private void OnSetSharedAccessCompleted(object state) {
            if ((this.SetSharedAccessCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetSharedAccessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetSharedAccessAsync(System.Guid clientId) {
            this.SetSharedAccessAsync(clientId, null);
        }
        
        /// <summary>
        /// Same cached-delegate pattern, starting the shared-access call with the supplied
        /// userState.
        /// </summary>
        public void SetSharedAccessAsync(System.Guid clientId, object userState) {
            if ((this.onBeginSetSharedAccessDelegate == null)) {
                this.onBeginSetSharedAccessDelegate = new BeginOperationDelegate(this.OnBeginSetSharedAccess);
            }
            if ((this.onEndSetSharedAccessDelegate == null)) {
                this.onEndSetSharedAccessDelegate = new EndOperationDelegate(this.OnEndSetSharedAccess);
            }
            if ((this.onSetSharedAccessCompletedDelegate == null)) {
                this.onSetSharedAccessCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSharedAccessCompleted);
            }
            this.InvokeAsync(this.onBeginSetSharedAccessDelegate, new object[] {
                        clientId}, this.onEndSetSharedAccessDelegate, this.onSetSharedAccessCompletedDelegate, userState);
        }

        /// <summary>
        /// The message-level form of the system-message query, hidden behind the interface. The
        /// public overload below takes no arguments.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSystemMessagesResponse PalPlusMachineWebserviceSoap.GetSystemMessages(GetSystemMessagesRequest request) {
            return base.Channel.GetSystemMessages(request);
        }
        
        /// <summary>
        /// Sends an empty request message, since the query has no inputs. It then unwraps the
        /// message array from the response, so callers see only SystemMessageType[].
        /// </summary>
        public SystemMessageType[] GetSystemMessages() {
            GetSystemMessagesRequest inValue = new GetSystemMessagesRequest();
            GetSystemMessagesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetSystemMessages(inValue);
            return retVal.GetSystemMessagesResult;
        }

        /// <summary>
        /// Message-level begin, forwarded to the channel with the prepared request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetSystemMessages(GetSystemMessagesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSystemMessages(request, callback, asyncState);
        }
        
        /// <summary>
        /// Creates a fresh empty request for each call and starts it through the explicit interface
        /// member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemMessages(System.AsyncCallback callback, object asyncState) {
            GetSystemMessagesRequest inValue = new GetSystemMessagesRequest();
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetSystemMessages(inValue, callback, asyncState);
        }

        /// <summary>
        /// Returns the whole response message, which the public End method below reduces to its
        /// result array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSystemMessagesResponse PalPlusMachineWebserviceSoap.EndGetSystemMessages(System.IAsyncResult result) {
            return base.Channel.EndGetSystemMessages(result);
        }
        
        /// <summary>
        /// Finishes the call and unwraps GetSystemMessagesResult. A fault from the service is
        /// thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SystemMessageType[] EndGetSystemMessages(System.IAsyncResult result) {
            GetSystemMessagesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetSystemMessages(result);
            return retVal.GetSystemMessagesResult;
        }

        /// <summary>
        /// The query takes no arguments, so the array InvokeAsync passes in is ignored.
        /// </summary>
        private System.IAsyncResult OnBeginGetSystemMessages(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetSystemMessages(callback, asyncState);
        }
        
        /// <summary>
        /// The single-element array places the message array at index 0. InvokeAsync passes this
        /// array on as Results to the completed callback.
        /// </summary>
        private object[] OnEndGetSystemMessages(System.IAsyncResult result) {
            SystemMessageType[] retVal = this.EndGetSystemMessages(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Unlike the other handlers, this one passes e.Results into
        /// GetSystemMessagesCompletedEventArgs, which is how subscribers receive the fetched
        /// messages. When Error is set, the results should not be relied on.
        /// </summary>
        private void OnGetSystemMessagesCompleted(object state) {
            if ((this.GetSystemMessagesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSystemMessagesCompleted(this, new GetSystemMessagesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the asynchronous query with a null userState. The messages arrive only through
        /// the GetSystemMessagesCompleted event.
        /// </summary>
        public void GetSystemMessagesAsync() {
            this.GetSystemMessagesAsync(null);
        }
    }
}
