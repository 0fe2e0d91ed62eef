#pragma warning disable 1591

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System;
    
    
    
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        
        /// <summary>
        /// Event-based form of the parameterless system-message request. The three delegates are
        /// built on the first call and kept in fields, so later calls on the same client reuse them
        /// instead of allocating new ones. userState is returned unchanged in the completed event
        /// args, so a caller with several requests in flight can tell the replies apart.
        /// </summary>
        public void GetSystemMessagesAsync(object userState) {
            if ((this.onBeginGetSystemMessagesDelegate == null)) {
                this.onBeginGetSystemMessagesDelegate = new BeginOperationDelegate(this.OnBeginGetSystemMessages);
            }
            if ((this.onEndGetSystemMessagesDelegate == null)) {
                this.onEndGetSystemMessagesDelegate = new EndOperationDelegate(this.OnEndGetSystemMessages);
            }
            if ((this.onGetSystemMessagesCompletedDelegate == null)) {
                this.onGetSystemMessagesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSystemMessagesCompleted);
            }
            // The argument array is null because this operation sends no inputs. InvokeAsync
            // returns at once; the outcome arrives later through the completed callback.
            base.InvokeAsync(this.onBeginGetSystemMessagesDelegate, null, this.onEndGetSystemMessagesDelegate, this.onGetSystemMessagesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call: the calling thread waits for the reply. A fault or communication failure
        /// is thrown here as an exception instead of being reported through the
        /// ResolveAlarmCompleted event.
        /// </summary>
        public void ResolveAlarm(string messageId, int actionId) {
            base.Channel.ResolveAlarm(messageId, actionId);
        }
        
        /// <summary>
        /// EditorBrowsable(Advanced) hides this Begin/End pair from default IntelliSense lists. The
        /// IAsyncResult returned here must later be passed to EndResolveAlarm, which finishes the
        /// call and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResolveAlarm(string messageId, int actionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResolveAlarm(messageId, actionId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResolveAlarm(System.IAsyncResult result) {
            base.Channel.EndResolveAlarm(result);
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate shape. InvokeAsync passes back the array built
        /// in ResolveAlarmAsync, so index 0 must be the string messageId and index 1 the boxed int
        /// actionId. Unboxing a value of any other type throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginResolveAlarm(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string messageId = ((string)(inValues[0]));
            int actionId = ((int)(inValues[1]));
            return this.BeginResolveAlarm(messageId, actionId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because the operation has no result. InvokeAsync then reports null as
        /// Results, which is why OnResolveAlarmCompleted builds plain AsyncCompletedEventArgs with
        /// no result slot.
        /// </summary>
        private object[] OnEndResolveAlarm(System.IAsyncResult result) {
            this.EndResolveAlarm(result);
            return null;
        }
        
        /// <summary>
        /// Invoked through the SendOrPostCallback, which InvokeAsync posts to the synchronization
        /// context captured when the call started, for example a UI thread. When no handler is
        /// attached, the outcome is discarded silently, and that includes any Error.
        /// </summary>
        private void OnResolveAlarmCompleted(object state) {
            if ((this.ResolveAlarmCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs that ClientBase builds, carrying
                // Results, Error, Cancelled and UserState. Only the last three are copied for this
                // void operation.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResolveAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shorthand that passes a null userState, so the completed event cannot distinguish this
        /// call from any other one started without state.
        /// </summary>
        public void ResolveAlarmAsync(string messageId, int actionId) {
            this.ResolveAlarmAsync(messageId, actionId, null);
        }
        
        /// <summary>
        /// The delegate fields are tested for null one by one, so each is created once per client
        /// instance and reused by every later ResolveAlarmAsync call.
        /// </summary>
        public void ResolveAlarmAsync(string messageId, int actionId, object userState) {
            if ((this.onBeginResolveAlarmDelegate == null)) {
                this.onBeginResolveAlarmDelegate = new BeginOperationDelegate(this.OnBeginResolveAlarm);
            }
            if ((this.onEndResolveAlarmDelegate == null)) {
                this.onEndResolveAlarmDelegate = new EndOperationDelegate(this.OnEndResolveAlarm);
            }
            if ((this.onResolveAlarmCompletedDelegate == null)) {
                this.onResolveAlarmCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResolveAlarmCompleted);
            }
            // This argument order is the contract with OnBeginResolveAlarm: messageId goes at
            // index 0 and actionId at index 1. Reordering it here without changing the unpacking
            // breaks the call at run time.
            base.InvokeAsync(this.onBeginResolveAlarmDelegate, new object[] {
                        messageId,
                        actionId}, this.onEndResolveAlarmDelegate, this.onResolveAlarmCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the string the service produces for the given description.
        /// </summary>
        public string GenerateObjectName(string machineObjectDescription) {
            return base.Channel.GenerateObjectName(machineObjectDescription);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGenerateObjectName(string machineObjectDescription, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGenerateObjectName(machineObjectDescription, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGenerateObjectName(System.IAsyncResult result) {
            return base.Channel.EndGenerateObjectName(result);
        }
        
        /// <summary>
        /// Reads the single description back from index 0 of the one-element array that
        /// GenerateObjectNameAsync built. A null description passes through the cast unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginGenerateObjectName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string machineObjectDescription = ((string)(inValues[0]));
            return this.BeginGenerateObjectName(machineObjectDescription, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string in a one-element array. That array becomes e.Results and is
        /// handed to GenerateObjectNameCompletedEventArgs, so the name sits at index 0.
        /// </summary>
        private object[] OnEndGenerateObjectName(System.IAsyncResult result) {
            string retVal = this.EndGenerateObjectName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Unlike the void operations, this handler forwards e.Results, so the result travels with
        /// the Error and Cancelled flags. When the end helper threw, InvokeAsync records the
        /// exception as Error and no result array is produced.
        /// </summary>
        private void OnGenerateObjectNameCompleted(object state) {
            if ((this.GenerateObjectNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GenerateObjectNameCompleted(this, new GenerateObjectNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shorthand that passes a null userState.
        /// </summary>
        public void GenerateObjectNameAsync(string machineObjectDescription) {
            this.GenerateObjectNameAsync(machineObjectDescription, null);
        }
        
        /// <summary>
        /// Packs the description into a one-element array and starts the call. The method returns
        /// immediately, and the generated name is delivered only through
        /// GenerateObjectNameCompleted.
        /// </summary>
        public void GenerateObjectNameAsync(string machineObjectDescription, object userState) {
            if ((this.onBeginGenerateObjectNameDelegate == null)) {
                this.onBeginGenerateObjectNameDelegate = new BeginOperationDelegate(this.OnBeginGenerateObjectName);
            }
            if ((this.onEndGenerateObjectNameDelegate == null)) {
                this.onEndGenerateObjectNameDelegate = new EndOperationDelegate(this.OnEndGenerateObjectName);
            }
            if ((this.onGenerateObjectNameCompletedDelegate == null)) {
                this.onGenerateObjectNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGenerateObjectNameCompleted);
            }
            base.InvokeAsync(this.onBeginGenerateObjectNameDelegate, new object[] {
                        machineObjectDescription}, this.onEndGenerateObjectNameDelegate, this.onGenerateObjectNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends a Guid and a name and returns the uint produced by the service.
        /// </summary>
        public uint CreateActivitySession(System.Guid clientId, string sessionName) {
            return base.Channel.CreateActivitySession(clientId, sessionName);
        }
        
        /// <summary>
        /// The Begin/End counterpart of CreateActivitySession. The uint is returned only from
        /// EndCreateActivitySession, called with this IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateActivitySession(System.Guid clientId, string sessionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateActivitySession(clientId, sessionName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public uint EndCreateActivitySession(System.IAsyncResult result) {
            return base.Channel.EndCreateActivitySession(result);
        }
        
        /// <summary>
        /// Index 0 must hold a boxed Guid and index 1 a string, matching the array built in
        /// CreateActivitySessionAsync. Guid is a struct, so the first cast is an unboxing and fails
        /// on any other boxed type.
        /// </summary>
        private System.IAsyncResult OnBeginCreateActivitySession(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            string sessionName = ((string)(inValues[1]));
            return this.BeginCreateActivitySession(clientId, sessionName, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the uint result into a one-element array. For example, a reply of 7 gives Results
        /// = { 7u }, which CreateActivitySessionCompletedEventArgs receives.
        /// </summary>
        private object[] OnEndCreateActivitySession(System.IAsyncResult result) {
            uint retVal = this.EndCreateActivitySession(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CreateActivitySessionCompleted with the result array and the completion flags.
        /// Without a subscriber the returned uint is lost.
        /// </summary>
        private void OnCreateActivitySessionCompleted(object state) {
            if ((this.CreateActivitySessionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateActivitySessionCompleted(this, new CreateActivitySessionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateActivitySessionAsync(System.Guid clientId, string sessionName) {
            this.CreateActivitySessionAsync(clientId, sessionName, null);
        }
        
        /// <summary>
        /// Builds the delegates on first use and then starts the call; the caller learns the
        /// returned uint only from the CreateActivitySessionCompleted event.
        /// </summary>
        public void CreateActivitySessionAsync(System.Guid clientId, string sessionName, object userState) {
            if ((this.onBeginCreateActivitySessionDelegate == null)) {
                this.onBeginCreateActivitySessionDelegate = new BeginOperationDelegate(this.OnBeginCreateActivitySession);
            }
            if ((this.onEndCreateActivitySessionDelegate == null)) {
                this.onEndCreateActivitySessionDelegate = new EndOperationDelegate(this.OnEndCreateActivitySession);
            }
            if ((this.onCreateActivitySessionCompletedDelegate == null)) {
                this.onCreateActivitySessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateActivitySessionCompleted);
            }
            // clientId is boxed at index 0 and sessionName stored at index 1, in exactly the order
            // that OnBeginCreateActivitySession unboxes them.
            base.InvokeAsync(this.onBeginCreateActivitySessionDelegate, new object[] {
                        clientId,
                        sessionName}, this.onEndCreateActivitySessionDelegate, this.onCreateActivitySessionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call taking a single uint and returning nothing, so success shows only as the
        /// absence of an exception.
        /// </summary>
        public void CloseActivitySession(uint scopeId) {
            base.Channel.CloseActivitySession(scopeId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCloseActivitySession(uint scopeId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCloseActivitySession(scopeId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCloseActivitySession(System.IAsyncResult result) {
            base.Channel.EndCloseActivitySession(result);
        }
        
        /// <summary>
        /// scopeId was boxed as uint in CloseActivitySessionAsync. Unboxing requires exactly that
        /// type, so an int boxed into this slot would throw InvalidCastException even if its value
        /// fits.
        /// </summary>
        private System.IAsyncResult OnBeginCloseActivitySession(object[] inValues, System.AsyncCallback callback, object asyncState) {
            uint scopeId = ((uint)(inValues[0]));
            return this.BeginCloseActivitySession(scopeId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null, since there is no result to hand on to the completed event.
        /// </summary>
        private object[] OnEndCloseActivitySession(System.IAsyncResult result) {
            this.EndCloseActivitySession(result);
            return null;
        }
        
        /// <summary>
        /// Reports only Error, Cancelled and UserState, because the operation returns nothing.
        /// </summary>
        private void OnCloseActivitySessionCompleted(object state) {
            if ((this.CloseActivitySessionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseActivitySessionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseActivitySessionAsync(uint scopeId) {
            this.CloseActivitySessionAsync(scopeId, null);
        }
        
        /// <summary>
        /// The uint is wrapped in a one-element array that OnBeginCloseActivitySession reads from
        /// index 0.
        /// </summary>
        public void CloseActivitySessionAsync(uint scopeId, object userState) {
            if ((this.onBeginCloseActivitySessionDelegate == null)) {
                this.onBeginCloseActivitySessionDelegate = new BeginOperationDelegate(this.OnBeginCloseActivitySession);
            }
            if ((this.onEndCloseActivitySessionDelegate == null)) {
                this.onEndCloseActivitySessionDelegate = new EndOperationDelegate(this.OnEndCloseActivitySession);
            }
            if ((this.onCloseActivitySessionCompletedDelegate == null)) {
                this.onCloseActivitySessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseActivitySessionCompleted);
            }
            base.InvokeAsync(this.onBeginCloseActivitySessionDelegate, new object[] {
                        scopeId}, this.onEndCloseActivitySessionDelegate, this.onCloseActivitySessionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes no arguments and returns a uint produced by the service.
        /// </summary>
        public uint OpenSampleScope() {
            return base.Channel.OpenSampleScope();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginOpenSampleScope(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOpenSampleScope(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public uint EndOpenSampleScope(System.IAsyncResult result) {
            return base.Channel.EndOpenSampleScope(result);
        }
        
        /// <summary>
        /// inValues is null here because OpenSampleScopeAsync passes no argument array, so the
        /// helper ignores it and forwards only the callback and state.
        /// </summary>
        private System.IAsyncResult OnBeginOpenSampleScope(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginOpenSampleScope(callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the uint reply as the single element of Results for
        /// OpenSampleScopeCompletedEventArgs.
        /// </summary>
        private object[] OnEndOpenSampleScope(System.IAsyncResult result) {
            uint retVal = this.EndOpenSampleScope(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The uint produced by the service reaches a caller only if a handler is attached to
        /// OpenSampleScopeCompleted.
        /// </summary>
        private void OnOpenSampleScopeCompleted(object state) {
            if ((this.OpenSampleScopeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenSampleScopeCompleted(this, new OpenSampleScopeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenSampleScopeAsync() {
            this.OpenSampleScopeAsync(null);
        }
        
        public void OpenSampleScopeAsync(object userState) {
            if ((this.onBeginOpenSampleScopeDelegate == null)) {
                this.onBeginOpenSampleScopeDelegate = new BeginOperationDelegate(this.OnBeginOpenSampleScope);
            }
            if ((this.onEndOpenSampleScopeDelegate == null)) {
                this.onEndOpenSampleScopeDelegate = new EndOperationDelegate(this.OnEndOpenSampleScope);
            }
            if ((this.onOpenSampleScopeCompletedDelegate == null)) {
                this.onOpenSampleScopeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenSampleScopeCompleted);
            }
            // The argument array is null because the operation has no inputs. This has to agree
            // with OnBeginOpenSampleScope, which never reads it.
            base.InvokeAsync(this.onBeginOpenSampleScopeDelegate, null, this.onEndOpenSampleScopeDelegate, this.onOpenSampleScopeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that passes a uint to the service and returns nothing.
        /// </summary>
        public void CloseSampleScope(uint scopeId) {
            base.Channel.CloseSampleScope(scopeId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCloseSampleScope(uint scopeId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCloseSampleScope(scopeId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCloseSampleScope(System.IAsyncResult result) {
            base.Channel.EndCloseSampleScope(result);
        }
        
        /// <summary>
        /// Unboxes the uint placed at index 0 by CloseSampleScopeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCloseSampleScope(object[] inValues, System.AsyncCallback callback, object asyncState) {
            uint scopeId = ((uint)(inValues[0]));
            return this.BeginCloseSampleScope(scopeId, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the call and returns null; any service failure is thrown here and recorded by
        /// InvokeAsync as Error.
        /// </summary>
        private object[] OnEndCloseSampleScope(System.IAsyncResult result) {
            this.EndCloseSampleScope(result);
            return null;
        }
        
        /// <summary>
        /// Copies only the completion flags and userState, since there is no return value.
        /// </summary>
        private void OnCloseSampleScopeCompleted(object state) {
            if ((this.CloseSampleScopeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseSampleScopeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseSampleScopeAsync(uint scopeId) {
            this.CloseSampleScopeAsync(scopeId, null);
        }
        
        /// <summary>
        /// Wraps scopeId in a one-element array and starts the call through InvokeAsync.
        /// </summary>
        public void CloseSampleScopeAsync(uint scopeId, object userState) {
            if ((this.onBeginCloseSampleScopeDelegate == null)) {
                this.onBeginCloseSampleScopeDelegate = new BeginOperationDelegate(this.OnBeginCloseSampleScope);
            }
            if ((this.onEndCloseSampleScopeDelegate == null)) {
                this.onEndCloseSampleScopeDelegate = new EndOperationDelegate(this.OnEndCloseSampleScope);
            }
            if ((this.onCloseSampleScopeCompletedDelegate == null)) {
                this.onCloseSampleScopeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseSampleScopeCompleted);
            }
            base.InvokeAsync(this.onBeginCloseSampleScopeDelegate, new object[] {
                        scopeId}, this.onEndCloseSampleScopeDelegate, this.onCloseSampleScopeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// No inputs and no result: the caller learns only whether the call completed or threw.
        /// </summary>
        public void ExecutePlausibilityChecks() {
            base.Channel.ExecutePlausibilityChecks();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExecutePlausibilityChecks(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecutePlausibilityChecks(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndExecutePlausibilityChecks(System.IAsyncResult result) {
            base.Channel.EndExecutePlausibilityChecks(result);
        }
        
        /// <summary>
        /// Ignores inValues, which is null because ExecutePlausibilityChecksAsync passes no
        /// argument array.
        /// </summary>
        private System.IAsyncResult OnBeginExecutePlausibilityChecks(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginExecutePlausibilityChecks(callback, asyncState);
        }
        
        /// <summary>
        /// Returns null, so the completed event carries no Results.
        /// </summary>
        private object[] OnEndExecutePlausibilityChecks(System.IAsyncResult result) {
            this.EndExecutePlausibilityChecks(result);
            return null;
        }
        
        /// <summary>
        /// Errors raised while the checks run on the service side reach the caller only through
        /// e.Error, and only when a handler is attached.
        /// </summary>
        private void OnExecutePlausibilityChecksCompleted(object state) {
            if ((this.ExecutePlausibilityChecksCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExecutePlausibilityChecksCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExecutePlausibilityChecksAsync() {
            this.ExecutePlausibilityChecksAsync(null);
        }
        
        /// <summary>
        /// Like the other parameterless operations, this passes null as the argument array.
        /// </summary>
        public void ExecutePlausibilityChecksAsync(object userState) {
            if ((this.onBeginExecutePlausibilityChecksDelegate == null)) {
                this.onBeginExecutePlausibilityChecksDelegate = new BeginOperationDelegate(this.OnBeginExecutePlausibilityChecks);
            }
            if ((this.onEndExecutePlausibilityChecksDelegate == null)) {
                this.onEndExecutePlausibilityChecksDelegate = new EndOperationDelegate(this.OnEndExecutePlausibilityChecks);
            }
            if ((this.onExecutePlausibilityChecksCompletedDelegate == null)) {
                this.onExecutePlausibilityChecksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExecutePlausibilityChecksCompleted);
            }
            base.InvokeAsync(this.onBeginExecutePlausibilityChecksDelegate, null, this.onEndExecutePlausibilityChecksDelegate, this.onExecutePlausibilityChecksCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends a uint and an activity event object and returns nothing.
        /// </summary>
        public void EmitActivityEvent(uint scopeId, ActivityEventDataType activityEventData) {
            base.Channel.EmitActivityEvent(scopeId, activityEventData);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEmitActivityEvent(uint scopeId, ActivityEventDataType activityEventData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEmitActivityEvent(scopeId, activityEventData, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEmitActivityEvent(System.IAsyncResult result) {
            base.Channel.EndEmitActivityEvent(result);
        }
        
        /// <summary>
        /// Two casts here: the uint at index 0 is unboxed, and index 1 is cast to
        /// ActivityEventDataType. Both follow the array order set in EmitActivityEventAsync.
        /// </summary>
        private System.IAsyncResult OnBeginEmitActivityEvent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            uint scopeId = ((uint)(inValues[0]));
            ActivityEventDataType activityEventData = ((ActivityEventDataType)(inValues[1]));
            return this.BeginEmitActivityEvent(scopeId, activityEventData, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns null, because there is no reply value.
        /// </summary>
        private object[] OnEndEmitActivityEvent(System.IAsyncResult result) {
            this.EndEmitActivityEvent(result);
            return null;
        }
        
        private void OnEmitActivityEventCompleted(object state) {
            if ((this.EmitActivityEventCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EmitActivityEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shorthand that passes a null userState.
        /// </summary>
        public void EmitActivityEventAsync(uint scopeId, ActivityEventDataType activityEventData) {
            this.EmitActivityEventAsync(scopeId, activityEventData, null);
        }
        
        /// <summary>
        /// The delegates are created on first use; the arguments are then packed as scopeId
        /// followed by activityEventData.
        /// </summary>
        public void EmitActivityEventAsync(uint scopeId, ActivityEventDataType activityEventData, object userState) {
            if ((this.onBeginEmitActivityEventDelegate == null)) {
                this.onBeginEmitActivityEventDelegate = new BeginOperationDelegate(this.OnBeginEmitActivityEvent);
            }
            if ((this.onEndEmitActivityEventDelegate == null)) {
                this.onEndEmitActivityEventDelegate = new EndOperationDelegate(this.OnEndEmitActivityEvent);
            }
            if ((this.onEmitActivityEventCompletedDelegate == null)) {
                this.onEmitActivityEventCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEmitActivityEventCompleted);
            }
            base.InvokeAsync(this.onBeginEmitActivityEventDelegate, new object[] {
                        scopeId,
                        activityEventData}, this.onEndEmitActivityEventDelegate, this.onEmitActivityEventCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The first argument here is named activitySessionId rather than scopeId, but it has the
        /// same uint type as the other id parameters.
        /// </summary>
        public void EmitStatusMessage(uint activitySessionId, StatusMessageType statusMessage) {
            base.Channel.EmitStatusMessage(activitySessionId, statusMessage);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEmitStatusMessage(uint activitySessionId, StatusMessageType statusMessage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEmitStatusMessage(activitySessionId, statusMessage, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEmitStatusMessage(System.IAsyncResult result) {
            base.Channel.EndEmitStatusMessage(result);
        }
        
        /// <summary>
        /// Reads activitySessionId from index 0 and the status message from index 1, matching
        /// EmitStatusMessageAsync.
        /// </summary>
        private System.IAsyncResult OnBeginEmitStatusMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            uint activitySessionId = ((uint)(inValues[0]));
            StatusMessageType statusMessage = ((StatusMessageType)(inValues[1]));
            return this.BeginEmitStatusMessage(activitySessionId, statusMessage, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null, since the operation has no result.
        /// </summary>
        private object[] OnEndEmitStatusMessage(System.IAsyncResult result) {
            this.EndEmitStatusMessage(result);
            return null;
        }
        
        /// <summary>
        /// Raises EmitStatusMessageCompleted with only the completion flags and userState.
        /// </summary>
        private void OnEmitStatusMessageCompleted(object state) {
            if ((this.EmitStatusMessageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EmitStatusMessageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EmitStatusMessageAsync(uint activitySessionId, StatusMessageType statusMessage) {
            this.EmitStatusMessageAsync(activitySessionId, statusMessage, null);
        }
        
        /// <summary>
        /// Packs activitySessionId and statusMessage in that order before starting the call.
        /// </summary>
        public void EmitStatusMessageAsync(uint activitySessionId, StatusMessageType statusMessage, object userState) {
            if ((this.onBeginEmitStatusMessageDelegate == null)) {
                this.onBeginEmitStatusMessageDelegate = new BeginOperationDelegate(this.OnBeginEmitStatusMessage);
            }
            if ((this.onEndEmitStatusMessageDelegate == null)) {
                this.onEndEmitStatusMessageDelegate = new EndOperationDelegate(this.OnEndEmitStatusMessage);
            }
            if ((this.onEmitStatusMessageCompletedDelegate == null)) {
                this.onEmitStatusMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEmitStatusMessageCompleted);
            }
            base.InvokeAsync(this.onBeginEmitStatusMessageDelegate, new object[] {
                        activitySessionId,
                        statusMessage}, this.onEndEmitStatusMessageDelegate, this.onEmitStatusMessageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the array read from the reply for the given uint. Its length
        /// depends entirely on what the service sends.
        /// </summary>
        public ActivityEventDataType[] GetActivityEvents(uint scopeId) {
            return base.Channel.GetActivityEvents(scopeId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetActivityEvents(uint scopeId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityEvents(scopeId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActivityEventDataType[] EndGetActivityEvents(System.IAsyncResult result) {
            return base.Channel.EndGetActivityEvents(result);
        }
        
        /// <summary>
        /// Unboxes the uint at index 0 of the array built in GetActivityEventsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetActivityEvents(object[] inValues, System.AsyncCallback callback, object asyncState) {
            uint scopeId = ((uint)(inValues[0]));
            return this.BeginGetActivityEvents(scopeId, callback, asyncState);
        }
        
        /// <summary>
        /// The whole array is stored as the single element of Results and is not flattened. For
        /// example, three returned events give an object[] of length 1 whose item 0 is an
        /// ActivityEventDataType[] of length 3.
        /// </summary>
        private object[] OnEndGetActivityEvents(System.IAsyncResult result) {
            ActivityEventDataType[] retVal = this.EndGetActivityEvents(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the nested Results array to GetActivityEventsCompletedEventArgs together with
        /// the completion flags.
        /// </summary>
        private void OnGetActivityEventsCompleted(object state) {
            if ((this.GetActivityEventsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityEventsCompleted(this, new GetActivityEventsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivityEventsAsync(uint scopeId) {
            this.GetActivityEventsAsync(scopeId, null);
        }
        
        /// <summary>
        /// Wraps scopeId in a one-element array and starts the call; the events are delivered only
        /// through GetActivityEventsCompleted.
        /// </summary>
        public void GetActivityEventsAsync(uint scopeId, object userState) {
            if ((this.onBeginGetActivityEventsDelegate == null)) {
                this.onBeginGetActivityEventsDelegate = new BeginOperationDelegate(this.OnBeginGetActivityEvents);
            }
            if ((this.onEndGetActivityEventsDelegate == null)) {
                this.onEndGetActivityEventsDelegate = new EndOperationDelegate(this.OnEndGetActivityEvents);
            }
            if ((this.onGetActivityEventsCompletedDelegate == null)) {
                this.onGetActivityEventsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityEventsCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivityEventsDelegate, new object[] {
                        scopeId}, this.onEndGetActivityEventsDelegate, this.onGetActivityEventsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends a subscription value and returns a string array produced by the
        /// service.
        /// </summary>
        public string[] GetSupportedStatusEndpoints(StatusSubscriptionType subscription) {
            return base.Channel.GetSupportedStatusEndpoints(subscription);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSupportedStatusEndpoints(StatusSubscriptionType subscription, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedStatusEndpoints(subscription, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetSupportedStatusEndpoints(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedStatusEndpoints(result);
        }
        
        /// <summary>
        /// Casts index 0 back to StatusSubscriptionType, the one element that
        /// GetSupportedStatusEndpointsAsync packs.
        /// </summary>
        private System.IAsyncResult OnBeginGetSupportedStatusEndpoints(object[] inValues, System.AsyncCallback callback, object asyncState) {
            StatusSubscriptionType subscription = ((StatusSubscriptionType)(inValues[0]));
            return this.BeginGetSupportedStatusEndpoints(subscription, callback, asyncState);
        }
        
        /// <summary>
        /// As with GetActivityEvents, the string array becomes item 0 of a one-element Results
        /// array and is not spread across it.
        /// </summary>
        private object[] OnEndGetSupportedStatusEndpoints(System.IAsyncResult result) {
            string[] retVal = this.EndGetSupportedStatusEndpoints(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes e.Results through to GetSupportedStatusEndpointsCompletedEventArgs. When Error is
        /// set, the end helper did not return a result array.
        /// </summary>
        private void OnGetSupportedStatusEndpointsCompleted(object state) {
            if ((this.GetSupportedStatusEndpointsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSupportedStatusEndpointsCompleted(this, new GetSupportedStatusEndpointsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSupportedStatusEndpointsAsync(StatusSubscriptionType subscription) {
            this.GetSupportedStatusEndpointsAsync(subscription, null);
        }
        
        /// <summary>
        /// Builds the delegates once, then packs the single subscription argument and starts the
        /// call.
        /// </summary>
        public void GetSupportedStatusEndpointsAsync(StatusSubscriptionType subscription, object userState) {
            if ((this.onBeginGetSupportedStatusEndpointsDelegate == null)) {
                this.onBeginGetSupportedStatusEndpointsDelegate = new BeginOperationDelegate(this.OnBeginGetSupportedStatusEndpoints);
            }
            if ((this.onEndGetSupportedStatusEndpointsDelegate == null)) {
                this.onEndGetSupportedStatusEndpointsDelegate = new EndOperationDelegate(this.OnEndGetSupportedStatusEndpoints);
            }
            if ((this.onGetSupportedStatusEndpointsCompletedDelegate == null)) {
                this.onGetSupportedStatusEndpointsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedStatusEndpointsCompleted);
            }
            base.InvokeAsync(this.onBeginGetSupportedStatusEndpointsDelegate, new object[] {
                        subscription}, this.onEndGetSupportedStatusEndpointsDelegate, this.onGetSupportedStatusEndpointsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface implementation, so it can be called only through a reference of type
        /// PalPlusMachineWebserviceSoap and not on the client directly. It forwards the request
        /// message unchanged to the channel. Despite its name, it is a synchronous call that
        /// returns the response object once the reply arrives.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExecuteActivityAsyncResponse PalPlusMachineWebserviceSoap.ExecuteActivityAsync(ExecuteActivityAsyncRequest request) {
            return base.Channel.ExecuteActivityAsync(request);
        }
    }
}

#pragma warning restore 1591
