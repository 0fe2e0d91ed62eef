/*
 * Calls the machine web service through a WCF ClientBase, offering each operation in up to three
 * styles: a blocking method that forwards to base.Channel, a Begin/End pair for the IAsyncResult
 * pattern, and an XxxAsync method that reports through an XxxCompleted event. In the event style,
 * XxxAsync packs its arguments into an object array and passes cached delegates to InvokeAsync.
 * InvokeAsync calls OnBeginXxx to unpack the arguments, then OnEndXxx to box the reply, and then
 * posts OnXxxCompleted to raise the event. GetIncompleteComposites, GetPalBusDevices and
 * GetCandidatesForDeviceFunction exchange request/response message objects through explicit
 * interface members, which public overloads wrap and unwrap. Delegate fields are created on first
 * use and then reused.
 */
#pragma warning disable 1591

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap {
        
        /// <summary>
        /// Starts the subscription call without blocking. clientId goes to index 0 of the argument
        /// array and subscription to index 1, and OnBeginAddDataLoggingSubscription must read them
        /// back in that same order. The outcome arrives through the operation's completed handler
        /// rather than as a return value. userState is handed back there unchanged, so a caller
        /// with several requests in flight can tell which one finished.
        /// </summary>
        public void AddDataLoggingSubscriptionAsync(System.Guid clientId, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StatusSubscriptionType subscription, object userState) {
            // Each of the three delegates is built only on the first call and then kept in its
            // field, so later calls reuse the same instances instead of allocating new ones. Every
            // event-style method below follows the same check-then-create pattern.
            if ((this.onBeginAddDataLoggingSubscriptionDelegate == null)) {
                // The begin delegate is what InvokeAsync invokes to start the channel call,
                // passing it the packed argument array.
                this.onBeginAddDataLoggingSubscriptionDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginAddDataLoggingSubscription);
            }
            if ((this.onEndAddDataLoggingSubscriptionDelegate == null)) {
                // The end delegate turns the finished IAsyncResult into the object array that
                // InvokeAsync later exposes as Results on its completion state.
                this.onEndAddDataLoggingSubscriptionDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndAddDataLoggingSubscription);
            }
            if ((this.onAddDataLoggingSubscriptionCompletedDelegate == null)) {
                // The completion callback is a SendOrPostCallback because InvokeAsync posts it
                // through the synchronization context captured when the call began. When a context
                // such as a UI thread exists, the completed event therefore runs there rather than
                // on the thread that finished the I/O.
                this.onAddDataLoggingSubscriptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddDataLoggingSubscriptionCompleted);
            }
            // Arguments travel as a plain object array whose order must match the unpacking in the
            // begin handler. userState is passed through untouched and reappears as UserState in
            // the event arguments.
            this.InvokeAsync(this.onBeginAddDataLoggingSubscriptionDelegate, new object[] {
                        clientId,
                        subscription}, this.onEndAddDataLoggingSubscriptionDelegate, this.onAddDataLoggingSubscriptionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the channel call returns. Service faults and transport errors are thrown
        /// here as exceptions, whereas NotifyTopicAsync reports them through the completed event
        /// instead.
        /// </summary>
        public void NotifyTopic(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Notification notificationEvent) {
            base.Channel.NotifyTopic(notificationEvent);
        }
        
        /// <summary>
        /// Starts NotifyTopic in the IAsyncResult pattern and returns at once. The caller must
        /// later pass the returned result to EndNotifyTopic, which is where completion is observed
        /// and errors surface. The Advanced browsable setting keeps the method out of default
        /// IntelliSense lists, leaving the blocking and event-based forms as the visible choices.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginNotifyTopic(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Notification notificationEvent, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginNotifyTopic(notificationEvent, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call started by BeginNotifyTopic. It waits if that call is still running and
        /// rethrows any fault from it, so it must receive the exact IAsyncResult the matching Begin
        /// call returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndNotifyTopic(System.IAsyncResult result) {
            base.Channel.EndNotifyTopic(result);
        }
        
        /// <summary>
        /// Adapts InvokeAsync's generic begin signature, which takes an object array, to the typed
        /// BeginNotifyTopic method.
        /// </summary>
        private System.IAsyncResult OnBeginNotifyTopic(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the single slot that NotifyTopicAsync fills. A null stored there casts
            // through without error, but an object of any other type would throw
            // InvalidCastException at this cast.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Notification notificationEvent = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Notification)(inValues[0]));
            return this.BeginNotifyTopic(notificationEvent, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because the operation has no result. The completed event for NotifyTopic
        /// therefore carries only the error, the cancel flag and the user state.
        /// </summary>
        private object[] OnEndNotifyTopic(System.IAsyncResult result) {
            this.EndNotifyTopic(result);
            return null;
        }
        
        /// <summary>
        /// Runs through the posted callback once the call has ended. If nobody is subscribed to
        /// NotifyTopicCompleted, the outcome is dropped without notice, including any error.
        /// </summary>
        private void OnNotifyTopicCompleted(object state) {
            if ((this.NotifyTopicCompleted != null)) {
                // InvokeAsync passes its own InvokeAsyncCompletedEventArgs as the state object, so
                // this cast matches what the posted callback receives.
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // A plain AsyncCompletedEventArgs is enough because there is no result to carry.
                // Handlers must inspect Error and Cancelled themselves, since a failed call
                // reaches them here and is not thrown.
                this.NotifyTopicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null, so overlapping calls cannot be told apart
        /// in the completed handler.
        /// </summary>
        public void NotifyTopicAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Notification notificationEvent) {
            this.NotifyTopicAsync(notificationEvent, null);
        }
        
        /// <summary>
        /// Uses the same lazy delegate setup as the other event-style methods. The notification is
        /// the only argument, so it occupies index 0 of the array.
        /// </summary>
        public void NotifyTopicAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Notification notificationEvent, object userState) {
            if ((this.onBeginNotifyTopicDelegate == null)) {
                this.onBeginNotifyTopicDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginNotifyTopic);
            }
            if ((this.onEndNotifyTopicDelegate == null)) {
                this.onEndNotifyTopicDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndNotifyTopic);
            }
            if ((this.onNotifyTopicCompletedDelegate == null)) {
                this.onNotifyTopicCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnNotifyTopicCompleted);
            }
            this.InvokeAsync(this.onBeginNotifyTopicDelegate, new object[] {
                        notificationEvent}, this.onEndNotifyTopicDelegate, this.onNotifyTopicCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Synchronous round trip that takes no arguments and returns the AccessLevels value the
        /// service sends back.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.AccessLevels CheckAccessLevels() {
            return base.Channel.CheckAccessLevels();
        }
        
        /// <summary>
        /// Begin half of CheckAccessLevels. The AccessLevels value can only be read by passing the
        /// returned IAsyncResult to EndCheckAccessLevels.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCheckAccessLevels(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckAccessLevels(callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call started by BeginCheckAccessLevels to finish, then returns its
        /// AccessLevels value or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.AccessLevels EndCheckAccessLevels(System.IAsyncResult result) {
            return base.Channel.EndCheckAccessLevels(result);
        }
        
        /// <summary>
        /// inValues is ignored because the operation has no inputs; CheckAccessLevelsAsync passes
        /// null for the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginCheckAccessLevels(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginCheckAccessLevels(callback, asyncState);
        }
        
        /// <summary>
        /// Places the single return value in a one-element array, for example Results = { levels }.
        /// The completed handler passes this array to CheckAccessLevelsCompletedEventArgs.
        /// </summary>
        private object[] OnEndCheckAccessLevels(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.AccessLevels retVal = this.EndCheckAccessLevels(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the generic completion state into the typed event args. e.Results here is the
        /// array built in OnEndCheckAccessLevels.
        /// </summary>
        private void OnCheckAccessLevelsCompleted(object state) {
            if ((this.CheckAccessLevelsCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckAccessLevelsCompleted(this, new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.CheckAccessLevelsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void CheckAccessLevelsAsync() {
            this.CheckAccessLevelsAsync(null);
        }
        
        /// <summary>
        /// Starts CheckAccessLevels without blocking, building the three delegates on first use.
        /// </summary>
        public void CheckAccessLevelsAsync(object userState) {
            if ((this.onBeginCheckAccessLevelsDelegate == null)) {
                this.onBeginCheckAccessLevelsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginCheckAccessLevels);
            }
            if ((this.onEndCheckAccessLevelsDelegate == null)) {
                this.onEndCheckAccessLevelsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndCheckAccessLevels);
            }
            if ((this.onCheckAccessLevelsCompletedDelegate == null)) {
                this.onCheckAccessLevelsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckAccessLevelsCompleted);
            }
            // Passes null instead of an argument array, which is safe because
            // OnBeginCheckAccessLevels never reads it.
            this.InvokeAsync(this.onBeginCheckAccessLevelsDelegate, null, this.onEndCheckAccessLevelsDelegate, this.onCheckAccessLevelsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that forwards the subscription id to the service. No range check is made
        /// locally, so zero or negative ids reach the service unchanged.
        /// </summary>
        public void RemoveDataLoggingSubscription(int subscriptionId) {
            base.Channel.RemoveDataLoggingSubscription(subscriptionId);
        }
        
        /// <summary>
        /// Starts the removal without waiting. EndRemoveDataLoggingSubscription must later receive
        /// the returned result to observe completion or faults.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveDataLoggingSubscription(int subscriptionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveDataLoggingSubscription(subscriptionId, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the removal; there is no return value, so its only effect on the caller is a
        /// thrown fault if the call failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRemoveDataLoggingSubscription(System.IAsyncResult result) {
            base.Channel.EndRemoveDataLoggingSubscription(result);
        }
        
        /// <summary>
        /// Recovers the typed id from the generic argument array that InvokeAsync supplies.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveDataLoggingSubscription(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The id was boxed as an int by RemoveDataLoggingSubscriptionAsync, and unboxing
            // requires the exact type. A boxed long at index 0, for example, would make this cast
            // throw.
            int subscriptionId = ((int)(inValues[0]));
            return this.BeginRemoveDataLoggingSubscription(subscriptionId, callback, asyncState);
        }
        
        /// <summary>
        /// Void operation, so the result array is null, as in OnEndNotifyTopic.
        /// </summary>
        private object[] OnEndRemoveDataLoggingSubscription(System.IAsyncResult result) {
            this.EndRemoveDataLoggingSubscription(result);
            return null;
        }
        
        /// <summary>
        /// Raises RemoveDataLoggingSubscriptionCompleted with untyped args. A successful removal is
        /// indicated only by Error being null and Cancelled being false.
        /// </summary>
        private void OnRemoveDataLoggingSubscriptionCompleted(object state) {
            if ((this.RemoveDataLoggingSubscriptionCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveDataLoggingSubscriptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void RemoveDataLoggingSubscriptionAsync(int subscriptionId) {
            this.RemoveDataLoggingSubscriptionAsync(subscriptionId, null);
        }
        
        /// <summary>
        /// Packs the id into the argument array and starts the call through InvokeAsync, using
        /// delegates created only on the first call.
        /// </summary>
        public void RemoveDataLoggingSubscriptionAsync(int subscriptionId, object userState) {
            if ((this.onBeginRemoveDataLoggingSubscriptionDelegate == null)) {
                this.onBeginRemoveDataLoggingSubscriptionDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginRemoveDataLoggingSubscription);
            }
            if ((this.onEndRemoveDataLoggingSubscriptionDelegate == null)) {
                this.onEndRemoveDataLoggingSubscriptionDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndRemoveDataLoggingSubscription);
            }
            if ((this.onRemoveDataLoggingSubscriptionCompletedDelegate == null)) {
                this.onRemoveDataLoggingSubscriptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveDataLoggingSubscriptionCompleted);
            }
            // The int is boxed into index 0, where OnBeginRemoveDataLoggingSubscription unboxes
            // it.
            this.InvokeAsync(this.onBeginRemoveDataLoggingSubscriptionDelegate, new object[] {
                        subscriptionId}, this.onEndRemoveDataLoggingSubscriptionDelegate, this.onRemoveDataLoggingSubscriptionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking query for a boolean device state. A failed call throws instead of returning, so
        /// a false result means the service replied false.
        /// </summary>
        public bool GetStorageDeviceState() {
            return base.Channel.GetStorageDeviceState();
        }
        
        /// <summary>
        /// Begin half of GetStorageDeviceState; the boolean is obtained from
        /// EndGetStorageDeviceState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStorageDeviceState(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStorageDeviceState(callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the matching Begin call to finish and returns its boolean, or rethrows its
        /// fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndGetStorageDeviceState(System.IAsyncResult result) {
            return base.Channel.EndGetStorageDeviceState(result);
        }
        
        /// <summary>
        /// No inputs, so inValues is unused; GetStorageDeviceStateAsync passes null for it.
        /// </summary>
        private System.IAsyncResult OnBeginGetStorageDeviceState(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetStorageDeviceState(callback, asyncState);
        }
        
        /// <summary>
        /// The bool is boxed into a one-element array so it can travel through InvokeAsync's
        /// object-typed Results. A true reply, for example, becomes Results = { true }.
        /// </summary>
        private object[] OnEndGetStorageDeviceState(System.IAsyncResult result) {
            bool retVal = this.EndGetStorageDeviceState(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the Results array from OnEndGetStorageDeviceState to
        /// GetStorageDeviceStateCompletedEventArgs, together with the error, cancel and state
        /// values.
        /// </summary>
        private void OnGetStorageDeviceStateCompleted(object state) {
            if ((this.GetStorageDeviceStateCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetStorageDeviceStateCompleted(this, new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetStorageDeviceStateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetStorageDeviceStateAsync() {
            this.GetStorageDeviceStateAsync(null);
        }
        
        /// <summary>
        /// Event-style start for GetStorageDeviceState, using the same cached delegates on every
        /// call after the first.
        /// </summary>
        public void GetStorageDeviceStateAsync(object userState) {
            if ((this.onBeginGetStorageDeviceStateDelegate == null)) {
                this.onBeginGetStorageDeviceStateDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetStorageDeviceState);
            }
            if ((this.onEndGetStorageDeviceStateDelegate == null)) {
                this.onEndGetStorageDeviceStateDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetStorageDeviceState);
            }
            if ((this.onGetStorageDeviceStateCompletedDelegate == null)) {
                this.onGetStorageDeviceStateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStorageDeviceStateCompleted);
            }
            // Passes null for the argument array because the operation takes no inputs.
            this.InvokeAsync(this.onBeginGetStorageDeviceStateDelegate, null, this.onEndGetStorageDeviceStateDelegate, this.onGetStorageDeviceStateCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Fetches the StatusType for the given subscription id and blocks until the reply arrives.
        /// The id is sent without any local validation.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StatusType GetDataLoggingUpdate(int subscriptionId) {
            return base.Channel.GetDataLoggingUpdate(subscriptionId);
        }
        
        /// <summary>
        /// Begin half of GetDataLoggingUpdate; pair it with EndGetDataLoggingUpdate to obtain the
        /// StatusType.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDataLoggingUpdate(int subscriptionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDataLoggingUpdate(subscriptionId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the StatusType from the finished call or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StatusType EndGetDataLoggingUpdate(System.IAsyncResult result) {
            return base.Channel.EndGetDataLoggingUpdate(result);
        }
        
        private System.IAsyncResult OnBeginGetDataLoggingUpdate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the int boxed by GetDataLoggingUpdateAsync, and unboxing it requires
            // that exact type.
            int subscriptionId = ((int)(inValues[0]));
            return this.BeginGetDataLoggingUpdate(subscriptionId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the StatusType reply as the single element of Results. If the reply is null, that
        /// null is simply stored in the array.
        /// </summary>
        private object[] OnEndGetDataLoggingUpdate(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StatusType retVal = this.EndGetDataLoggingUpdate(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetDataLoggingUpdateCompletedEventArgs from the boxed reply and raises the event,
        /// but only when a handler is attached.
        /// </summary>
        private void OnGetDataLoggingUpdateCompleted(object state) {
            if ((this.GetDataLoggingUpdateCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataLoggingUpdateCompleted(this, new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetDataLoggingUpdateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetDataLoggingUpdateAsync(int subscriptionId) {
            this.GetDataLoggingUpdateAsync(subscriptionId, null);
        }
        
        /// <summary>
        /// Packs the subscription id and starts the update request through InvokeAsync.
        /// </summary>
        public void GetDataLoggingUpdateAsync(int subscriptionId, object userState) {
            if ((this.onBeginGetDataLoggingUpdateDelegate == null)) {
                this.onBeginGetDataLoggingUpdateDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetDataLoggingUpdate);
            }
            if ((this.onEndGetDataLoggingUpdateDelegate == null)) {
                this.onEndGetDataLoggingUpdateDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetDataLoggingUpdate);
            }
            if ((this.onGetDataLoggingUpdateCompletedDelegate == null)) {
                this.onGetDataLoggingUpdateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataLoggingUpdateCompleted);
            }
            this.InvokeAsync(this.onBeginGetDataLoggingUpdateDelegate, new object[] {
                        subscriptionId}, this.onEndGetDataLoggingUpdateDelegate, this.onGetDataLoggingUpdateCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Message-form member that only forwards a GetIncompleteCompositesRequest to the channel
        /// and returns the response wrapper. Because it is an explicit interface implementation, it
        /// can only be reached through an interface-typed reference, which is why the public
        /// overloads cast this first.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetIncompleteComposites(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesRequest request) {
            return base.Channel.GetIncompleteComposites(request);
        }
        
        /// <summary>
        /// Builds an empty request, because the operation has no inputs, and sends it through the
        /// explicit member. It then unwraps the response so callers receive a plain ReferenceType
        /// array.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetIncompleteComposites() {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesRequest();
            // The cast to the interface is what selects the explicit message-form member. Without
            // it, the call would bind to this parameterless public method instead.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetIncompleteComposites(inValue);
            // Returns the response field as it is; no empty-array default is substituted.
            return retVal.GetIncompleteCompositesResult;
        }
        
        /// <summary>
        /// Message-form Begin that only forwards the request wrapper to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetIncompleteComposites(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetIncompleteComposites(request, callback, asyncState);
        }
        
        /// <summary>
        /// Public Begin that hides the request wrapper: it builds an empty request and starts the
        /// call through the explicit member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetIncompleteComposites(System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesRequest();
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetIncompleteComposites(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Message-form End that returns the raw response wrapper from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetIncompleteComposites(System.IAsyncResult result) {
            return base.Channel.EndGetIncompleteComposites(result);
        }
        
        /// <summary>
        /// Public End that unwraps GetIncompleteCompositesResult. Callers of both the Begin/End
        /// pair and the event path therefore receive the bare array rather than the wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] EndGetIncompleteComposites(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetIncompleteComposites(result);
            return retVal.GetIncompleteCompositesResult;
        }
        
        /// <summary>
        /// inValues is not read here because the empty request is built inside
        /// BeginGetIncompleteComposites.
        /// </summary>
        private System.IAsyncResult OnBeginGetIncompleteComposites(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetIncompleteComposites(callback, asyncState);
        }
        
        /// <summary>
        /// Calls the public End, so the unwrapped array, not the response object, becomes
        /// Results[0].
        /// </summary>
        private object[] OnEndGetIncompleteComposites(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] retVal = this.EndGetIncompleteComposites(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetIncompleteCompositesCompleted with typed args wrapping the Results array from
        /// OnEndGetIncompleteComposites.
        /// </summary>
        private void OnGetIncompleteCompositesCompleted(object state) {
            if ((this.GetIncompleteCompositesCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetIncompleteCompositesCompleted(this, new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteCompositesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetIncompleteCompositesAsync() {
            this.GetIncompleteCompositesAsync(null);
        }
        
        /// <summary>
        /// Event-style start for GetIncompleteComposites, with delegates created on the first call.
        /// </summary>
        public void GetIncompleteCompositesAsync(object userState) {
            if ((this.onBeginGetIncompleteCompositesDelegate == null)) {
                this.onBeginGetIncompleteCompositesDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetIncompleteComposites);
            }
            if ((this.onEndGetIncompleteCompositesDelegate == null)) {
                this.onEndGetIncompleteCompositesDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetIncompleteComposites);
            }
            if ((this.onGetIncompleteCompositesCompletedDelegate == null)) {
                this.onGetIncompleteCompositesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIncompleteCompositesCompleted);
            }
            // Passes no argument array, since the request wrapper is built later in
            // BeginGetIncompleteComposites.
            this.InvokeAsync(this.onBeginGetIncompleteCompositesDelegate, null, this.onEndGetIncompleteCompositesDelegate, this.onGetIncompleteCompositesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the composite reference and returns the service's string array directly, with no
        /// message wrapper, unlike GetIncompleteComposites.
        /// </summary>
        public string[] GetIncompleteDeviceFunctions(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite) {
            return base.Channel.GetIncompleteDeviceFunctions(composite);
        }
        
        /// <summary>
        /// Begin half of GetIncompleteDeviceFunctions; the strings are read through
        /// EndGetIncompleteDeviceFunctions.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetIncompleteDeviceFunctions(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetIncompleteDeviceFunctions(composite, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string array from the finished call or rethrows its fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetIncompleteDeviceFunctions(System.IAsyncResult result) {
            return base.Channel.EndGetIncompleteDeviceFunctions(result);
        }
        
        private System.IAsyncResult OnBeginGetIncompleteDeviceFunctions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The composite comes from index 0 of the array packed by
            // GetIncompleteDeviceFunctionsAsync.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType)(inValues[0]));
            return this.BeginGetIncompleteDeviceFunctions(composite, callback, asyncState);
        }
        
        /// <summary>
        /// The string array becomes the only element, so Results[0] is itself an array. A reply of
        /// two strings, for example, gives Results = { string[2] }.
        /// </summary>
        private object[] OnEndGetIncompleteDeviceFunctions(System.IAsyncResult result) {
            string[] retVal = this.EndGetIncompleteDeviceFunctions(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetIncompleteDeviceFunctionsCompleted with the nested array, if any handler is
        /// subscribed.
        /// </summary>
        private void OnGetIncompleteDeviceFunctionsCompleted(object state) {
            if ((this.GetIncompleteDeviceFunctionsCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetIncompleteDeviceFunctionsCompleted(this, new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetIncompleteDeviceFunctionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetIncompleteDeviceFunctionsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite) {
            this.GetIncompleteDeviceFunctionsAsync(composite, null);
        }
        
        /// <summary>
        /// Starts the lookup through InvokeAsync, with the composite reference as the single packed
        /// argument.
        /// </summary>
        public void GetIncompleteDeviceFunctionsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite, object userState) {
            if ((this.onBeginGetIncompleteDeviceFunctionsDelegate == null)) {
                this.onBeginGetIncompleteDeviceFunctionsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetIncompleteDeviceFunctions);
            }
            if ((this.onEndGetIncompleteDeviceFunctionsDelegate == null)) {
                this.onEndGetIncompleteDeviceFunctionsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetIncompleteDeviceFunctions);
            }
            if ((this.onGetIncompleteDeviceFunctionsCompletedDelegate == null)) {
                this.onGetIncompleteDeviceFunctionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetIncompleteDeviceFunctionsCompleted);
            }
            // The composite goes to index 0, the position OnBeginGetIncompleteDeviceFunctions
            // reads it from.
            this.InvokeAsync(this.onBeginGetIncompleteDeviceFunctionsDelegate, new object[] {
                        composite}, this.onEndGetIncompleteDeviceFunctionsDelegate, this.onGetIncompleteDeviceFunctionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Message-form member for GetPalBusDevices that only forwards the request wrapper to the
        /// channel. It is reached through the interface casts in the public overloads below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetPalBusDevices(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesRequest request) {
            return base.Channel.GetPalBusDevices(request);
        }
        
        /// <summary>
        /// Follows the same wrapping scheme as GetIncompleteComposites: an empty
        /// GetPalBusDevicesRequest is sent and the GetPalBusDevicesResult array is returned
        /// unwrapped.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalBusDeviceType[] GetPalBusDevices() {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesRequest();
            // The interface cast selects the explicit message-form member rather than this public
            // overload.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetPalBusDevices(inValue);
            return retVal.GetPalBusDevicesResult;
        }
        
        /// <summary>
        /// Message-form Begin that forwards the request wrapper to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetPalBusDevices(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPalBusDevices(request, callback, asyncState);
        }
        
        /// <summary>
        /// Public Begin that builds the empty request so callers never handle the wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPalBusDevices(System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesRequest();
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetPalBusDevices(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Message-form End that returns the raw GetPalBusDevicesResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetPalBusDevices(System.IAsyncResult result) {
            return base.Channel.EndGetPalBusDevices(result);
        }
        
        /// <summary>
        /// Public End that unwraps the device array from the response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalBusDeviceType[] EndGetPalBusDevices(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetPalBusDevices(result);
            return retVal.GetPalBusDevicesResult;
        }
        
        /// <summary>
        /// inValues is unused because GetPalBusDevicesAsync passes null and the request is built in
        /// BeginGetPalBusDevices.
        /// </summary>
        private System.IAsyncResult OnBeginGetPalBusDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetPalBusDevices(callback, asyncState);
        }
        
        /// <summary>
        /// Places the unwrapped PalBusDeviceType array as the single element of Results.
        /// </summary>
        private object[] OnEndGetPalBusDevices(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalBusDeviceType[] retVal = this.EndGetPalBusDevices(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetPalBusDevicesCompleted with typed args built from the Results array.
        /// </summary>
        private void OnGetPalBusDevicesCompleted(object state) {
            if ((this.GetPalBusDevicesCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPalBusDevicesCompleted(this, new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetPalBusDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetPalBusDevicesAsync() {
            this.GetPalBusDevicesAsync(null);
        }
        
        /// <summary>
        /// Event-style start for GetPalBusDevices, with lazily created delegates.
        /// </summary>
        public void GetPalBusDevicesAsync(object userState) {
            if ((this.onBeginGetPalBusDevicesDelegate == null)) {
                this.onBeginGetPalBusDevicesDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetPalBusDevices);
            }
            if ((this.onEndGetPalBusDevicesDelegate == null)) {
                this.onEndGetPalBusDevicesDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetPalBusDevices);
            }
            if ((this.onGetPalBusDevicesCompletedDelegate == null)) {
                this.onGetPalBusDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPalBusDevicesCompleted);
            }
            // No argument array is passed because the operation has no inputs.
            this.InvokeAsync(this.onBeginGetPalBusDevicesDelegate, null, this.onEndGetPalBusDevicesDelegate, this.onGetPalBusDevicesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Message-form member for GetCandidatesForDeviceFunction. Unlike the other wrapped
        /// operations, its request carries data fields.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetCandidatesForDeviceFunction(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionRequest request) {
            return base.Channel.GetCandidatesForDeviceFunction(request);
        }
        
        /// <summary>
        /// Copies composite and deviceFunction into a new request, sends it through the explicit
        /// member, and unwraps the candidate array from the response.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetCandidatesForDeviceFunction(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite, string deviceFunction) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionRequest();
            // The request fields are assigned one at a time before sending; the composite and the
            // function name both travel inside the wrapper rather than as separate parameters.
            inValue.composite = composite;
            inValue.deviceFunction = deviceFunction;
            // The interface cast is needed to reach the explicit message-form member.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetCandidatesForDeviceFunction(inValue);
            return retVal.GetCandidatesForDeviceFunctionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetCandidatesForDeviceFunction(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCandidatesForDeviceFunction(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the same request as the blocking overload, so the synchronous and asynchronous
        /// paths send identical messages.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCandidatesForDeviceFunction(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite, string deviceFunction, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionRequest();
            inValue.composite = composite;
            inValue.deviceFunction = deviceFunction;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetCandidatesForDeviceFunction(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Message-form End that returns the raw response wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetCandidatesForDeviceFunction(System.IAsyncResult result) {
            return base.Channel.EndGetCandidatesForDeviceFunction(result);
        }
        
        /// <summary>
        /// Public End that unwraps GetCandidatesForDeviceFunctionResult into a plain ReferenceType
        /// array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] EndGetCandidatesForDeviceFunction(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetCandidatesForDeviceFunction(result);
            return retVal.GetCandidatesForDeviceFunctionResult;
        }
        
        private System.IAsyncResult OnBeginGetCandidatesForDeviceFunction(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Order matters: composite is read from index 0 and deviceFunction from index 1,
            // matching GetCandidatesForDeviceFunctionAsync. If a non-null string were placed at
            // index 0, this ReferenceType cast would throw InvalidCastException.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType)(inValues[0]));
            string deviceFunction = ((string)(inValues[1]));
            return this.BeginGetCandidatesForDeviceFunction(composite, deviceFunction, callback, asyncState);
        }
        
        /// <summary>
        /// Places the candidate array as the single element of Results for the typed event args.
        /// </summary>
        private object[] OnEndGetCandidatesForDeviceFunction(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] retVal = this.EndGetCandidatesForDeviceFunction(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetCandidatesForDeviceFunctionCompleted only when a handler is attached;
        /// otherwise the result and any error are dropped.
        /// </summary>
        private void OnGetCandidatesForDeviceFunctionCompleted(object state) {
            if ((this.GetCandidatesForDeviceFunctionCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCandidatesForDeviceFunctionCompleted(this, new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForDeviceFunctionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetCandidatesForDeviceFunctionAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite, string deviceFunction) {
            this.GetCandidatesForDeviceFunctionAsync(composite, deviceFunction, null);
        }
        
        /// <summary>
        /// Starts the candidate lookup without blocking, creating the three delegates on first use.
        /// </summary>
        public void GetCandidatesForDeviceFunctionAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite, string deviceFunction, object userState) {
            if ((this.onBeginGetCandidatesForDeviceFunctionDelegate == null)) {
                this.onBeginGetCandidatesForDeviceFunctionDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetCandidatesForDeviceFunction);
            }
            if ((this.onEndGetCandidatesForDeviceFunctionDelegate == null)) {
                this.onEndGetCandidatesForDeviceFunctionDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetCandidatesForDeviceFunction);
            }
            if ((this.onGetCandidatesForDeviceFunctionCompletedDelegate == null)) {
                this.onGetCandidatesForDeviceFunctionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCandidatesForDeviceFunctionCompleted);
            }
            // Packs composite at index 0 and deviceFunction at index 1, the order
            // OnBeginGetCandidatesForDeviceFunction unpacks them in.
            this.InvokeAsync(this.onBeginGetCandidatesForDeviceFunctionDelegate, new object[] {
                        composite,
                        deviceFunction}, this.onEndGetCandidatesForDeviceFunctionDelegate, this.onGetCandidatesForDeviceFunctionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that forwards both references in the order given, composite first and
        /// child second, with no local check on either.
        /// </summary>
        public void AddToComposite(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType compositeMachineObject, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType child) {
            base.Channel.AddToComposite(compositeMachineObject, child);
        }
    }
}

#pragma warning restore 1591
