/*
 * Gives callers client-side access to a machine web service over SOAP: managing composites,
 * finding and replacing missing devices, changing the robot type, purging machine objects,
 * emitting system messages, and reading or setting the service's date, time and system settings.
 * Most operations come in three forms: a blocking call that forwards to base.Channel, a Begin/End
 * pair in the IAsyncResult pattern, and an event-based Async method. The event-based form gives
 * ClientBase.InvokeAsync three delegates that are created on first use and cached in fields.
 * OnBegin unpacks the boxed argument array and calls Begin, OnEnd calls End and packs any result
 * into an object array, and OnCompleted turns the posted InvokeAsyncCompletedEventArgs into the
 * operation's Completed event. Operations whose contract uses request and response wrapper
 * messages also get explicit interface members that take those wrappers, plus public overloads
 * that build the request and unwrap the result.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.ServiceModel;
    
    
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        
        /// <summary>
        /// Starts the add without blocking. The returned IAsyncResult must later go to
        /// EndAddToComposite, which finishes the call and surfaces any exception.
        /// EditorBrowsableState.Advanced keeps this pair out of default IntelliSense listings, so
        /// callers see the blocking and event-based forms first.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddToComposite(ReferenceType compositeMachineObject, ReferenceType child, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddToComposite(compositeMachineObject, child, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call begun by BeginAddToComposite completes. Service and transport
        /// exceptions are thrown here, not from the Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAddToComposite(System.IAsyncResult result) {
            base.Channel.EndAddToComposite(result);
        }
        
        /// <summary>
        /// Matches BeginOperationDelegate so that InvokeAsync can start the call. Index 0 must be
        /// the composite and index 1 the child, the order AddToCompositeAsync packs them in.
        /// Packing them the other way round would send the child as the composite.
        /// </summary>
        private System.IAsyncResult OnBeginAddToComposite(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType compositeMachineObject = ((ReferenceType)(inValues[0]));
            ReferenceType child = ((ReferenceType)(inValues[1]));
            return this.BeginAddToComposite(compositeMachineObject, child, callback, asyncState);
        }
        
        /// <summary>
        /// Matches EndOperationDelegate. The operation returns nothing, so this yields null and the
        /// Completed event args carry no results.
        /// </summary>
        private object[] OnEndAddToComposite(System.IAsyncResult result) {
            this.EndAddToComposite(result);
            return null;
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts once the end step has run. If no
        /// handler is subscribed, the outcome, including any Error, is silently dropped.
        /// </summary>
        private void OnAddToCompositeCompleted(object state) {
            if ((this.AddToCompositeCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs that InvokeAsync hands to this
                // callback. Only Error, Cancelled and UserState are copied, because there is no
                // return value.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddToCompositeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based add with a null userState, so handlers cannot tell concurrent
        /// calls apart by state.
        /// </summary>
        public void AddToCompositeAsync(ReferenceType compositeMachineObject, ReferenceType child) {
            this.AddToCompositeAsync(compositeMachineObject, child, null);
        }
        
        /// <summary>
        /// Builds each of the three delegates only while its field is still null, so every later
        /// call reuses the same instances. The completed callback is posted through InvokeAsync's
        /// operation context, which on a UI synchronization context means the event fires on that
        /// thread.
        /// </summary>
        public void AddToCompositeAsync(ReferenceType compositeMachineObject, ReferenceType child, object userState) {
            if ((this.onBeginAddToCompositeDelegate == null)) {
                this.onBeginAddToCompositeDelegate = new BeginOperationDelegate(this.OnBeginAddToComposite);
            }
            if ((this.onEndAddToCompositeDelegate == null)) {
                this.onEndAddToCompositeDelegate = new EndOperationDelegate(this.OnEndAddToComposite);
            }
            if ((this.onAddToCompositeCompletedDelegate == null)) {
                this.onAddToCompositeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddToCompositeCompleted);
            }
            // The argument array order here must match the indexes read in OnBeginAddToComposite.
            // userState comes back unchanged in the event args.
            base.InvokeAsync(this.onBeginAddToCompositeDelegate, new object[] {
                        compositeMachineObject,
                        child}, this.onEndAddToCompositeDelegate, this.onAddToCompositeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking removal that sends only the child reference. No composite is passed, so the
        /// call does not say which composite the child leaves.
        /// </summary>
        public void RemoveFromComposite(ReferenceType child) {
            base.Channel.RemoveFromComposite(child);
        }
        
        /// <summary>
        /// Non-blocking start of the removal; pair it with EndRemoveFromComposite using the same
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveFromComposite(ReferenceType child, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveFromComposite(child, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the removal begun by BeginRemoveFromComposite and rethrows any exception
        /// raised during the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRemoveFromComposite(System.IAsyncResult result) {
            base.Channel.EndRemoveFromComposite(result);
        }
        
        /// <summary>
        /// Reads the single argument that RemoveFromCompositeAsync packs at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveFromComposite(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType child = ((ReferenceType)(inValues[0]));
            return this.BeginRemoveFromComposite(child, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because the removal yields no value to hand to the Completed event.
        /// </summary>
        private object[] OnEndRemoveFromComposite(System.IAsyncResult result) {
            this.EndRemoveFromComposite(result);
            return null;
        }
        
        /// <summary>
        /// Raises RemoveFromCompositeCompleted with error, cancel and user-state data only; nothing
        /// happens if no handler is attached.
        /// </summary>
        private void OnRemoveFromCompositeCompleted(object state) {
            if ((this.RemoveFromCompositeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RemoveFromCompositeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Shortcut that starts the event-based removal with no userState.
        /// </summary>
        public void RemoveFromCompositeAsync(ReferenceType child) {
            this.RemoveFromCompositeAsync(child, null);
        }
        
        /// <summary>
        /// Creates the begin, end and completed delegates on first use, then queues the call
        /// through InvokeAsync with a one-element argument array.
        /// </summary>
        public void RemoveFromCompositeAsync(ReferenceType child, object userState) {
            if ((this.onBeginRemoveFromCompositeDelegate == null)) {
                this.onBeginRemoveFromCompositeDelegate = new BeginOperationDelegate(this.OnBeginRemoveFromComposite);
            }
            if ((this.onEndRemoveFromCompositeDelegate == null)) {
                this.onEndRemoveFromCompositeDelegate = new EndOperationDelegate(this.OnEndRemoveFromComposite);
            }
            if ((this.onRemoveFromCompositeCompletedDelegate == null)) {
                this.onRemoveFromCompositeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveFromCompositeCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveFromCompositeDelegate, new object[] {
                        child}, this.onEndRemoveFromCompositeDelegate, this.onRemoveFromCompositeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Message-contract form of the lookup. It forwards the wrapper request straight to the
        /// channel and returns the wrapper response untouched.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMissingDevicesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetMissingDevices(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMissingDevicesRequest request) {
            return base.Channel.GetMissingDevices(request);
        }
        
        /// <summary>
        /// The operation takes no inputs, so an empty request wrapper is built. The array is
        /// returned exactly as the deserialized response holds it, with no null or empty check.
        /// </summary>
        public ReferenceType[] GetMissingDevices() {
            GetMissingDevicesRequest inValue = new GetMissingDevicesRequest();
            // The cast is needed because the wrapper-taking GetMissingDevices is an explicit
            // interface member and cannot be called on the class type directly.
            GetMissingDevicesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMissingDevices(inValue);
            return retVal.GetMissingDevicesResult;
        }
        
        /// <summary>
        /// Explicit Begin form that takes the wrapper request; only reachable through the service
        /// interface type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetMissingDevices(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMissingDevicesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMissingDevices(request, callback, asyncState);
        }
        
        /// <summary>
        /// Public Begin form without wrappers. It creates the empty request and routes through the
        /// explicit interface Begin, so both forms share one channel call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMissingDevices(System.AsyncCallback callback, object asyncState) {
            GetMissingDevicesRequest inValue = new GetMissingDevicesRequest();
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMissingDevices(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit End form that returns the whole response wrapper; the public
        /// EndGetMissingDevices unwraps it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMissingDevicesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetMissingDevices(System.IAsyncResult result) {
            return base.Channel.EndGetMissingDevices(result);
        }
        
        /// <summary>
        /// Takes the IAsyncResult from BeginGetMissingDevices and returns only
        /// GetMissingDevicesResult from the wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReferenceType[] EndGetMissingDevices(System.IAsyncResult result) {
            GetMissingDevicesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMissingDevices(result);
            return retVal.GetMissingDevicesResult;
        }
        
        /// <summary>
        /// Ignores inValues, which GetMissingDevicesAsync passes as null because there are no
        /// arguments.
        /// </summary>
        private System.IAsyncResult OnBeginGetMissingDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetMissingDevices(callback, asyncState);
        }
        
        /// <summary>
        /// Puts the device array in the single slot of the results array that InvokeAsync carries
        /// to the completed callback.
        /// </summary>
        private object[] OnEndGetMissingDevices(System.IAsyncResult result) {
            ReferenceType[] retVal = this.EndGetMissingDevices(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Unlike the void operations, this raises the event with
        /// GetMissingDevicesCompletedEventArgs and passes e.Results, the one-element array built in
        /// OnEndGetMissingDevices, alongside the error, cancel flag and user state.
        /// </summary>
        private void OnGetMissingDevicesCompleted(object state) {
            if ((this.GetMissingDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMissingDevicesCompleted(this, new GetMissingDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based lookup with a null userState.
        /// </summary>
        public void GetMissingDevicesAsync() {
            this.GetMissingDevicesAsync(null);
        }
        
        /// <summary>
        /// Creates and caches the three delegates on first use, then starts the call.
        /// </summary>
        public void GetMissingDevicesAsync(object userState) {
            if ((this.onBeginGetMissingDevicesDelegate == null)) {
                this.onBeginGetMissingDevicesDelegate = new BeginOperationDelegate(this.OnBeginGetMissingDevices);
            }
            if ((this.onEndGetMissingDevicesDelegate == null)) {
                this.onEndGetMissingDevicesDelegate = new EndOperationDelegate(this.OnEndGetMissingDevices);
            }
            if ((this.onGetMissingDevicesCompletedDelegate == null)) {
                this.onGetMissingDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMissingDevicesCompleted);
            }
            // A null argument array is passed because OnBeginGetMissingDevices reads nothing from
            // it.
            base.InvokeAsync(this.onBeginGetMissingDevicesDelegate, null, this.onEndGetMissingDevicesDelegate, this.onGetMissingDevicesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Message-contract form. The wrapper request must already have missingDevice set before it
        /// reaches this member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForMissingDeviceResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetCandidatesForMissingDevice(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForMissingDeviceRequest request) {
            return base.Channel.GetCandidatesForMissingDevice(request);
        }
        
        /// <summary>
        /// Copies missingDevice into the request wrapper's field before the call. A null reference
        /// is sent as is, and the candidate array is returned without a null check.
        /// </summary>
        public ReferenceType[] GetCandidatesForMissingDevice(ReferenceType missingDevice) {
            GetCandidatesForMissingDeviceRequest inValue = new GetCandidatesForMissingDeviceRequest();
            inValue.missingDevice = missingDevice;
            // Goes through an interface cast because the wrapper-taking member is implemented
            // explicitly.
            GetCandidatesForMissingDeviceResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetCandidatesForMissingDevice(inValue);
            return retVal.GetCandidatesForMissingDeviceResult;
        }
        
        /// <summary>
        /// Explicit Begin form that takes the filled request wrapper and passes it to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetCandidatesForMissingDevice(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForMissingDeviceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCandidatesForMissingDevice(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the same wrapper as the blocking overload, so the Begin and blocking paths send
        /// identical requests.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCandidatesForMissingDevice(ReferenceType missingDevice, System.AsyncCallback callback, object asyncState) {
            GetCandidatesForMissingDeviceRequest inValue = new GetCandidatesForMissingDeviceRequest();
            inValue.missingDevice = missingDevice;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetCandidatesForMissingDevice(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit End form that returns the full response wrapper for the candidates lookup.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCandidatesForMissingDeviceResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetCandidatesForMissingDevice(System.IAsyncResult result) {
            return base.Channel.EndGetCandidatesForMissingDevice(result);
        }
        
        /// <summary>
        /// Completes the call begun by BeginGetCandidatesForMissingDevice and unwraps
        /// GetCandidatesForMissingDeviceResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReferenceType[] EndGetCandidatesForMissingDevice(System.IAsyncResult result) {
            GetCandidatesForMissingDeviceResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetCandidatesForMissingDevice(result);
            return retVal.GetCandidatesForMissingDeviceResult;
        }
        
        /// <summary>
        /// Index 0 holds the missing device that GetCandidatesForMissingDeviceAsync packed; the
        /// cast fails if anything other than a ReferenceType or null is stored there.
        /// </summary>
        private System.IAsyncResult OnBeginGetCandidatesForMissingDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType missingDevice = ((ReferenceType)(inValues[0]));
            return this.BeginGetCandidatesForMissingDevice(missingDevice, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the candidate array as the only element of the results array for the completion
        /// step.
        /// </summary>
        private object[] OnEndGetCandidatesForMissingDevice(System.IAsyncResult result) {
            ReferenceType[] retVal = this.EndGetCandidatesForMissingDevice(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards e.Results to GetCandidatesForMissingDeviceCompletedEventArgs so handlers
        /// receive the candidate array along with the error and user state.
        /// </summary>
        private void OnGetCandidatesForMissingDeviceCompleted(object state) {
            if ((this.GetCandidatesForMissingDeviceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCandidatesForMissingDeviceCompleted(this, new GetCandidatesForMissingDeviceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void GetCandidatesForMissingDeviceAsync(ReferenceType missingDevice) {
            this.GetCandidatesForMissingDeviceAsync(missingDevice, null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use, then queues the lookup with the missing
        /// device as the only argument.
        /// </summary>
        public void GetCandidatesForMissingDeviceAsync(ReferenceType missingDevice, object userState) {
            if ((this.onBeginGetCandidatesForMissingDeviceDelegate == null)) {
                this.onBeginGetCandidatesForMissingDeviceDelegate = new BeginOperationDelegate(this.OnBeginGetCandidatesForMissingDevice);
            }
            if ((this.onEndGetCandidatesForMissingDeviceDelegate == null)) {
                this.onEndGetCandidatesForMissingDeviceDelegate = new EndOperationDelegate(this.OnEndGetCandidatesForMissingDevice);
            }
            if ((this.onGetCandidatesForMissingDeviceCompletedDelegate == null)) {
                this.onGetCandidatesForMissingDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCandidatesForMissingDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginGetCandidatesForMissingDeviceDelegate, new object[] {
                        missingDevice}, this.onEndGetCandidatesForMissingDeviceDelegate, this.onGetCandidatesForMissingDeviceCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that sends the old and the new machine object in that order. Nothing is
        /// returned, so success is signalled only by the absence of an exception.
        /// </summary>
        public void ReplaceMissingDevice(ReferenceType oldMachineObject, ReferenceType newMachineObject) {
            base.Channel.ReplaceMissingDevice(oldMachineObject, newMachineObject);
        }
        
        /// <summary>
        /// Non-blocking start of the replacement; the two references keep the same order as in the
        /// blocking call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginReplaceMissingDevice(ReferenceType oldMachineObject, ReferenceType newMachineObject, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReplaceMissingDevice(oldMachineObject, newMachineObject, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the replacement begun with BeginReplaceMissingDevice and rethrows any
        /// exception from the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndReplaceMissingDevice(System.IAsyncResult result) {
            base.Channel.EndReplaceMissingDevice(result);
        }
        
        /// <summary>
        /// Index 0 is the old object and index 1 the new one. This must stay in step with
        /// ReplaceMissingDeviceAsync, or the replacement would run in reverse.
        /// </summary>
        private System.IAsyncResult OnBeginReplaceMissingDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType oldMachineObject = ((ReferenceType)(inValues[0]));
            ReferenceType newMachineObject = ((ReferenceType)(inValues[1]));
            return this.BeginReplaceMissingDevice(oldMachineObject, newMachineObject, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because the replacement has no result to report.
        /// </summary>
        private object[] OnEndReplaceMissingDevice(System.IAsyncResult result) {
            this.EndReplaceMissingDevice(result);
            return null;
        }
        
        /// <summary>
        /// Raises ReplaceMissingDeviceCompleted with the status fields only; without a handler, any
        /// error is not seen.
        /// </summary>
        private void OnReplaceMissingDeviceCompleted(object state) {
            if ((this.ReplaceMissingDeviceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ReplaceMissingDeviceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based replacement with no userState.
        /// </summary>
        public void ReplaceMissingDeviceAsync(ReferenceType oldMachineObject, ReferenceType newMachineObject) {
            this.ReplaceMissingDeviceAsync(oldMachineObject, newMachineObject, null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use, then packs old before new for
        /// OnBeginReplaceMissingDevice.
        /// </summary>
        public void ReplaceMissingDeviceAsync(ReferenceType oldMachineObject, ReferenceType newMachineObject, object userState) {
            if ((this.onBeginReplaceMissingDeviceDelegate == null)) {
                this.onBeginReplaceMissingDeviceDelegate = new BeginOperationDelegate(this.OnBeginReplaceMissingDevice);
            }
            if ((this.onEndReplaceMissingDeviceDelegate == null)) {
                this.onEndReplaceMissingDeviceDelegate = new EndOperationDelegate(this.OnEndReplaceMissingDevice);
            }
            if ((this.onReplaceMissingDeviceCompletedDelegate == null)) {
                this.onReplaceMissingDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReplaceMissingDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginReplaceMissingDeviceDelegate, new object[] {
                        oldMachineObject,
                        newMachineObject}, this.onEndReplaceMissingDeviceDelegate, this.onReplaceMissingDeviceCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends only the current robot arm reference. No target type is passed in this call.
        /// </summary>
        public void ChangeRobotType(ReferenceType oldRobotArm) {
            base.Channel.ChangeRobotType(oldRobotArm);
        }
        
        /// <summary>
        /// Non-blocking start of the robot type change; finish it with EndChangeRobotType.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginChangeRobotType(ReferenceType oldRobotArm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangeRobotType(oldRobotArm, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the change completes and rethrows any exception raised by the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndChangeRobotType(System.IAsyncResult result) {
            base.Channel.EndChangeRobotType(result);
        }
        
        /// <summary>
        /// Unpacks the arm reference placed at index 0 by ChangeRobotTypeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginChangeRobotType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType oldRobotArm = ((ReferenceType)(inValues[0]));
            return this.BeginChangeRobotType(oldRobotArm, callback, asyncState);
        }
        
        /// <summary>
        /// Yields null since the change returns nothing.
        /// </summary>
        private object[] OnEndChangeRobotType(System.IAsyncResult result) {
            this.EndChangeRobotType(result);
            return null;
        }
        
        /// <summary>
        /// Raises ChangeRobotTypeCompleted with the error, cancel flag and user state; does nothing
        /// when no handler is subscribed.
        /// </summary>
        private void OnChangeRobotTypeCompleted(object state) {
            if ((this.ChangeRobotTypeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ChangeRobotTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based change with a null userState.
        /// </summary>
        public void ChangeRobotTypeAsync(ReferenceType oldRobotArm) {
            this.ChangeRobotTypeAsync(oldRobotArm, null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use, then queues the call with the arm as the
        /// single argument.
        /// </summary>
        public void ChangeRobotTypeAsync(ReferenceType oldRobotArm, object userState) {
            if ((this.onBeginChangeRobotTypeDelegate == null)) {
                this.onBeginChangeRobotTypeDelegate = new BeginOperationDelegate(this.OnBeginChangeRobotType);
            }
            if ((this.onEndChangeRobotTypeDelegate == null)) {
                this.onEndChangeRobotTypeDelegate = new EndOperationDelegate(this.OnEndChangeRobotType);
            }
            if ((this.onChangeRobotTypeCompletedDelegate == null)) {
                this.onChangeRobotTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangeRobotTypeCompleted);
            }
            base.InvokeAsync(this.onBeginChangeRobotTypeDelegate, new object[] {
                        oldRobotArm}, this.onEndChangeRobotTypeDelegate, this.onChangeRobotTypeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that passes the machine object reference to the service's purge operation
        /// and returns nothing.
        /// </summary>
        public void PurgeMachineObject(ReferenceType oldMachineObject) {
            base.Channel.PurgeMachineObject(oldMachineObject);
        }
        
        /// <summary>
        /// Non-blocking start of the purge; the IAsyncResult must be handed to
        /// EndPurgeMachineObject.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPurgeMachineObject(ReferenceType oldMachineObject, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPurgeMachineObject(oldMachineObject, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the purge to finish and rethrows any exception from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPurgeMachineObject(System.IAsyncResult result) {
            base.Channel.EndPurgeMachineObject(result);
        }
        
        /// <summary>
        /// Reads the object reference that PurgeMachineObjectAsync put at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginPurgeMachineObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType oldMachineObject = ((ReferenceType)(inValues[0]));
            return this.BeginPurgeMachineObject(oldMachineObject, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null as the purge produces no value.
        /// </summary>
        private object[] OnEndPurgeMachineObject(System.IAsyncResult result) {
            this.EndPurgeMachineObject(result);
            return null;
        }
        
        /// <summary>
        /// Raises PurgeMachineObjectCompleted with status data only; a missing handler means errors
        /// go unobserved.
        /// </summary>
        private void OnPurgeMachineObjectCompleted(object state) {
            if ((this.PurgeMachineObjectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PurgeMachineObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based purge with no userState.
        /// </summary>
        public void PurgeMachineObjectAsync(ReferenceType oldMachineObject) {
            this.PurgeMachineObjectAsync(oldMachineObject, null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use, then starts the purge through
        /// InvokeAsync.
        /// </summary>
        public void PurgeMachineObjectAsync(ReferenceType oldMachineObject, object userState) {
            if ((this.onBeginPurgeMachineObjectDelegate == null)) {
                this.onBeginPurgeMachineObjectDelegate = new BeginOperationDelegate(this.OnBeginPurgeMachineObject);
            }
            if ((this.onEndPurgeMachineObjectDelegate == null)) {
                this.onEndPurgeMachineObjectDelegate = new EndOperationDelegate(this.OnEndPurgeMachineObject);
            }
            if ((this.onPurgeMachineObjectCompletedDelegate == null)) {
                this.onPurgeMachineObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPurgeMachineObjectCompleted);
            }
            base.InvokeAsync(this.onBeginPurgeMachineObjectDelegate, new object[] {
                        oldMachineObject}, this.onEndPurgeMachineObjectDelegate, this.onPurgeMachineObjectCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the id, the localization key and the severity unchanged. No argument is checked
        /// before sending.
        /// </summary>
        public void EmitSystemMessage(string id, string localizationKey, SystemMessageSeverity severity) {
            base.Channel.EmitSystemMessage(id, localizationKey, severity);
        }
        
        /// <summary>
        /// Non-blocking start of the message emission; complete it with EndEmitSystemMessage.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEmitSystemMessage(string id, string localizationKey, SystemMessageSeverity severity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEmitSystemMessage(id, localizationKey, severity, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the emission begun by BeginEmitSystemMessage and rethrows any exception from
        /// it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEmitSystemMessage(System.IAsyncResult result) {
            base.Channel.EndEmitSystemMessage(result);
        }
        
        /// <summary>
        /// The three-element array is read by position: id at 0, localization key at 1, severity at
        /// 2.
        /// </summary>
        private System.IAsyncResult OnBeginEmitSystemMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string localizationKey = ((string)(inValues[1]));
            // The severity arrives boxed, and this cast unboxes it. Anything other than a
            // SystemMessageSeverity at index 2 would throw InvalidCastException.
            SystemMessageSeverity severity = ((SystemMessageSeverity)(inValues[2]));
            return this.BeginEmitSystemMessage(id, localizationKey, severity, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null since emitting a message yields no value.
        /// </summary>
        private object[] OnEndEmitSystemMessage(System.IAsyncResult result) {
            this.EndEmitSystemMessage(result);
            return null;
        }
        
        /// <summary>
        /// Raises EmitSystemMessageCompleted with error, cancel and user state only.
        /// </summary>
        private void OnEmitSystemMessageCompleted(object state) {
            if ((this.EmitSystemMessageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.EmitSystemMessageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based emission with a null userState.
        /// </summary>
        public void EmitSystemMessageAsync(string id, string localizationKey, SystemMessageSeverity severity) {
            this.EmitSystemMessageAsync(id, localizationKey, severity, null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use. The enum severity is boxed into the
        /// argument array here and unboxed again in OnBeginEmitSystemMessage.
        /// </summary>
        public void EmitSystemMessageAsync(string id, string localizationKey, SystemMessageSeverity severity, object userState) {
            if ((this.onBeginEmitSystemMessageDelegate == null)) {
                this.onBeginEmitSystemMessageDelegate = new BeginOperationDelegate(this.OnBeginEmitSystemMessage);
            }
            if ((this.onEndEmitSystemMessageDelegate == null)) {
                this.onEndEmitSystemMessageDelegate = new EndOperationDelegate(this.OnEndEmitSystemMessage);
            }
            if ((this.onEmitSystemMessageCompletedDelegate == null)) {
                this.onEmitSystemMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEmitSystemMessageCompleted);
            }
            base.InvokeAsync(this.onBeginEmitSystemMessageDelegate, new object[] {
                        id,
                        localizationKey,
                        severity}, this.onEndEmitSystemMessageDelegate, this.onEmitSystemMessageCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the date and time exactly as the channel deserializes it; no conversion between
        /// local and UTC happens here.
        /// </summary>
        public System.DateTime GetDateTime() {
            return base.Channel.GetDateTime();
        }
        
        /// <summary>
        /// Non-blocking read of the service time; call EndGetDateTime with the returned
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDateTime(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDateTime(callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the read and returns the DateTime, or rethrows any exception raised during the
        /// call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.DateTime EndGetDateTime(System.IAsyncResult result) {
            return base.Channel.EndGetDateTime(result);
        }
        
        /// <summary>
        /// Ignores inValues, which GetDateTimeAsync passes as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetDateTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetDateTime(callback, asyncState);
        }
        
        /// <summary>
        /// DateTime is a value type, so it is boxed into the single slot of the results array.
        /// </summary>
        private object[] OnEndGetDateTime(System.IAsyncResult result) {
            System.DateTime retVal = this.EndGetDateTime(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Uses GetDateTimeCompletedEventArgs so the boxed DateTime in e.Results reaches the
        /// handlers.
        /// </summary>
        private void OnGetDateTimeCompleted(object state) {
            if ((this.GetDateTimeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDateTimeCompleted(this, new GetDateTimeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based time read with no userState.
        /// </summary>
        public void GetDateTimeAsync() {
            this.GetDateTimeAsync(null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use, then starts the read with a null argument
        /// array.
        /// </summary>
        public void GetDateTimeAsync(object userState) {
            if ((this.onBeginGetDateTimeDelegate == null)) {
                this.onBeginGetDateTimeDelegate = new BeginOperationDelegate(this.OnBeginGetDateTime);
            }
            if ((this.onEndGetDateTimeDelegate == null)) {
                this.onEndGetDateTimeDelegate = new EndOperationDelegate(this.OnEndGetDateTime);
            }
            if ((this.onGetDateTimeCompletedDelegate == null)) {
                this.onGetDateTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDateTimeCompleted);
            }
            base.InvokeAsync(this.onBeginGetDateTimeDelegate, null, this.onEndGetDateTimeDelegate, this.onGetDateTimeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends newDateTime as given; its Kind is not adjusted before serialization.
        /// </summary>
        public void SetDateTime(System.DateTime newDateTime) {
            base.Channel.SetDateTime(newDateTime);
        }
        
        /// <summary>
        /// Non-blocking start of the time change; finish it with EndSetDateTime.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDateTime(System.DateTime newDateTime, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDateTime(newDateTime, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the time change and rethrows any exception from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetDateTime(System.IAsyncResult result) {
            base.Channel.EndSetDateTime(result);
        }
        
        private System.IAsyncResult OnBeginSetDateTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxes the DateTime packed by SetDateTimeAsync. A null or non-DateTime element at
            // index 0 would throw here.
            System.DateTime newDateTime = ((System.DateTime)(inValues[0]));
            return this.BeginSetDateTime(newDateTime, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because setting the time has no result.
        /// </summary>
        private object[] OnEndSetDateTime(System.IAsyncResult result) {
            this.EndSetDateTime(result);
            return null;
        }
        
        /// <summary>
        /// Raises SetDateTimeCompleted with error, cancel and user state; nothing runs without a
        /// handler.
        /// </summary>
        private void OnSetDateTimeCompleted(object state) {
            if ((this.SetDateTimeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetDateTimeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the event-based time change with a null userState.
        /// </summary>
        public void SetDateTimeAsync(System.DateTime newDateTime) {
            this.SetDateTimeAsync(newDateTime, null);
        }
        
        /// <summary>
        /// Creates and caches the delegates on first use, then boxes newDateTime into the
        /// one-element argument array.
        /// </summary>
        public void SetDateTimeAsync(System.DateTime newDateTime, object userState) {
            if ((this.onBeginSetDateTimeDelegate == null)) {
                this.onBeginSetDateTimeDelegate = new BeginOperationDelegate(this.OnBeginSetDateTime);
            }
            if ((this.onEndSetDateTimeDelegate == null)) {
                this.onEndSetDateTimeDelegate = new EndOperationDelegate(this.OnEndSetDateTime);
            }
            if ((this.onSetDateTimeCompletedDelegate == null)) {
                this.onSetDateTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDateTimeCompleted);
            }
            base.InvokeAsync(this.onBeginSetDateTimeDelegate, new object[] {
                        newDateTime}, this.onEndSetDateTimeDelegate, this.onSetDateTimeCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking read that returns SystemSettingsType directly, since this operation uses no
        /// request wrapper.
        /// </summary>
        public SystemSettingsType GetSystemSettings() {
            return base.Channel.GetSystemSettings();
        }
        
        /// <summary>
        /// Non-blocking start of the settings read; pair it with EndGetSystemSettings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemSettings(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSystemSettings(callback, asyncState);
        }
        
        /// <summary>
        /// Completes the read begun by BeginGetSystemSettings and returns the settings object.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SystemSettingsType EndGetSystemSettings(System.IAsyncResult result) {
            return base.Channel.EndGetSystemSettings(result);
        }
        
        /// <summary>
        /// Ignores inValues because the settings read takes no arguments.
        /// </summary>
        private System.IAsyncResult OnBeginGetSystemSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetSystemSettings(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the settings object as the only element of the results array that InvokeAsync
        /// passes on to the completion step.
        /// </summary>
        private object[] OnEndGetSystemSettings(System.IAsyncResult result) {
            SystemSettingsType retVal = this.EndGetSystemSettings(result);
            return new object[] {
                    retVal};
        }
    }
}
