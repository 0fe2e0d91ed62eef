/*
 * Exposes the machine-object operations of a SOAP service in three calling styles. Blocking
 * methods forward straight to the WCF channel, Begin/End pairs follow the IAsyncResult pattern,
 * and XxxAsync methods report back through a Completed event. Each XxxAsync call caches three
 * delegates in instance fields and hands them to ClientBase.InvokeAsync. InvokeAsync calls the
 * OnBegin adapter with a boxed argument array, then the OnEnd adapter to collect the result as an
 * object array, and finally posts the OnCompleted handler, which raises the public event. For
 * GetObstacles and CreateVial, explicit interface members carry request/response wrapper objects,
 * while the public overloads take plain arguments and unwrap the single result field.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <remarks/>
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {

        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts when the call finishes, so state
        /// is the InvokeAsyncCompletedEventArgs built by ClientBase. If no handler is subscribed,
        /// both the result and any error are dropped without notice.
        /// </summary>
        private void OnGetMachineObjectByNamePathCompleted(object state) {
            if ((this.GetMachineObjectByNamePathCompleted != null)) {
                // The cast cannot fail on the InvokeAsync path, because ClientBase always posts
                // this args type to the completion callback.
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // e.Results is the array returned by the end adapter. The typed args receive it
                // together with the error, the cancellation flag and the caller's userState
                // unchanged.
                this.GetMachineObjectByNamePathCompleted(this, new GetMachineObjectByNamePathCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the lookup with a null userState, so handlers of
        /// GetMachineObjectByNamePathCompleted see a null UserState.
        /// </summary>
        public void GetMachineObjectByNamePathAsync(string[] pathNames) {
            this.GetMachineObjectByNamePathAsync(pathNames, null);
        }
        
        /// <summary>
        /// userState comes back as e.UserState in the completion handler, which lets a caller tell
        /// apart several lookups running at once on one client.
        /// </summary>
        public void GetMachineObjectByNamePathAsync(string[] pathNames, object userState) {
            // Each delegate is created on first use and kept for the life of the client, so later
            // calls reuse the same instances; each null check creates only the delegate that is
            // still missing.
            if ((this.onBeginGetMachineObjectByNamePathDelegate == null)) {
                this.onBeginGetMachineObjectByNamePathDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObjectByNamePath);
            }
            if ((this.onEndGetMachineObjectByNamePathDelegate == null)) {
                this.onEndGetMachineObjectByNamePathDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObjectByNamePath);
            }
            if ((this.onGetMachineObjectByNamePathCompletedDelegate == null)) {
                this.onGetMachineObjectByNamePathCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectByNamePathCompleted);
            }
            // The argument array holds pathNames as its only element, and the begin adapter reads
            // it back by position, so the layout here and in that adapter must match.
            base.InvokeAsync(this.onBeginGetMachineObjectByNamePathDelegate, new object[] {
                        pathNames}, this.onEndGetMachineObjectByNamePathDelegate, this.onGetMachineObjectByNamePathCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies. A service fault or a transport failure surfaces as an
        /// exception thrown by the channel call.
        /// </summary>
        public string[] GetMachineObjectPath(ReferenceType reference) {
            return base.Channel.GetMachineObjectPath(reference);
        }
        
        /// <summary>
        /// Starts the call on the channel and returns at once. EndGetMachineObjectPath must later
        /// be given the returned IAsyncResult to get the path or rethrow the failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectPath(ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectPath(reference, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetMachineObjectPath(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectPath(result);
        }
        
        /// <summary>
        /// Matches BeginOperationDelegate. InvokeAsync passes the array built in
        /// GetMachineObjectPathAsync, whose element 0 is cast back to ReferenceType.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectPath(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            return this.BeginGetMachineObjectPath(reference, callback, asyncState);
        }
        
        /// <summary>
        /// Matches EndOperationDelegate, and the one-element array becomes e.Results for the
        /// completion handler. If EndGetMachineObjectPath throws, InvokeAsync catches the exception
        /// and reports it through e.Error instead of letting it escape.
        /// </summary>
        private object[] OnEndGetMachineObjectPath(System.IAsyncResult result) {
            string[] retVal = this.EndGetMachineObjectPath(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetMachineObjectPathCompleted on the context InvokeAsync captured when the call
        /// started. With no subscriber, the result is discarded.
        /// </summary>
        private void OnGetMachineObjectPathCompleted(object state) {
            if ((this.GetMachineObjectPathCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectPathCompleted(this, new GetMachineObjectPathCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetMachineObjectPathAsync(ReferenceType reference) {
            this.GetMachineObjectPathAsync(reference, null);
        }
        
        public void GetMachineObjectPathAsync(ReferenceType reference, object userState) {
            // The three delegates are created once per client, then InvokeAsync drives them in
            // order: begin, end, completed.
            if ((this.onBeginGetMachineObjectPathDelegate == null)) {
                this.onBeginGetMachineObjectPathDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObjectPath);
            }
            if ((this.onEndGetMachineObjectPathDelegate == null)) {
                this.onEndGetMachineObjectPathDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObjectPath);
            }
            if ((this.onGetMachineObjectPathCompletedDelegate == null)) {
                this.onGetMachineObjectPathCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectPathCompleted);
            }
            // The single-element array carries reference to OnBeginGetMachineObjectPath, which
            // reads it at index 0.
            base.InvokeAsync(this.onBeginGetMachineObjectPathDelegate, new object[] {
                        reference}, this.onEndGetMachineObjectPathDelegate, this.onGetMachineObjectPathCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends both the reference and the parameterFragment in one blocking request and returns
        /// the service's MachineObjectType.
        /// </summary>
        public MachineObjectType GetMachineObject(ReferenceType reference, ParameterFragment parameterFragment) {
            return base.Channel.GetMachineObject(reference, parameterFragment);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObject(ReferenceType reference, ParameterFragment parameterFragment, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObject(reference, parameterFragment, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectType EndGetMachineObject(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObject(result);
        }
        
        /// <summary>
        /// inValues is {reference, parameterFragment} in that order. For example,
        /// GetMachineObjectAsync(r, f) builds {r, f}, so index 0 yields r and index 1 yields f. A
        /// non-null argument placed in the wrong slot fails its cast with InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            ParameterFragment parameterFragment = ((ParameterFragment)(inValues[1]));
            return this.BeginGetMachineObject(reference, parameterFragment, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned object in a one-element array. A null from the service travels
        /// through as a null element rather than as a null array.
        /// </summary>
        private object[] OnEndGetMachineObject(System.IAsyncResult result) {
            MachineObjectType retVal = this.EndGetMachineObject(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds the typed GetMachineObjectCompletedEventArgs from the raw results and raises
        /// GetMachineObjectCompleted only when a handler is attached.
        /// </summary>
        private void OnGetMachineObjectCompleted(object state) {
            if ((this.GetMachineObjectCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectCompleted(this, new GetMachineObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMachineObjectAsync(ReferenceType reference, ParameterFragment parameterFragment) {
            this.GetMachineObjectAsync(reference, parameterFragment, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completion delegates on first use, then starts the call with
        /// both arguments boxed in declaration order.
        /// </summary>
        public void GetMachineObjectAsync(ReferenceType reference, ParameterFragment parameterFragment, object userState) {
            if ((this.onBeginGetMachineObjectDelegate == null)) {
                this.onBeginGetMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObject);
            }
            if ((this.onEndGetMachineObjectDelegate == null)) {
                this.onEndGetMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObject);
            }
            if ((this.onGetMachineObjectCompletedDelegate == null)) {
                this.onGetMachineObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectCompleted);
            }
            base.InvokeAsync(this.onBeginGetMachineObjectDelegate, new object[] {
                        reference,
                        parameterFragment}, this.onEndGetMachineObjectDelegate, this.onGetMachineObjectCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member that works on the request/response wrappers. It is reachable
        /// only through a PalPlusMachineWebserviceSoap reference, which is how the public overloads
        /// below reach it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetObstaclesResponse PalPlusMachineWebserviceSoap.GetObstacles(GetObstaclesRequest request) {
            return base.Channel.GetObstacles(request);
        }
        
        /// <summary>
        /// Builds an empty GetObstaclesRequest, since the operation takes no arguments, and sends
        /// it through the explicit interface member. The cast to the interface selects that member
        /// instead of this overload. The caller gets only the GetObstaclesResult array from the
        /// response wrapper.
        /// </summary>
        public InaccessibleSpaceType[] GetObstacles() {
            GetObstaclesRequest inValue = new GetObstaclesRequest();
            GetObstaclesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetObstacles(inValue);
            return retVal.GetObstaclesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetObstacles(GetObstaclesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetObstacles(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetObstacles(System.AsyncCallback callback, object asyncState) {
            GetObstaclesRequest inValue = new GetObstaclesRequest();
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetObstacles(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetObstaclesResponse PalPlusMachineWebserviceSoap.EndGetObstacles(System.IAsyncResult result) {
            return base.Channel.EndGetObstacles(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public InaccessibleSpaceType[] EndGetObstacles(System.IAsyncResult result) {
            GetObstaclesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetObstacles(result);
            return retVal.GetObstaclesResult;
        }
        
        /// <summary>
        /// inValues is never read. GetObstaclesAsync passes null for it because the operation has
        /// no arguments.
        /// </summary>
        private System.IAsyncResult OnBeginGetObstacles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetObstacles(callback, asyncState);
        }
        
        /// <summary>
        /// Calls the unwrapping End overload, so e.Results holds the bare InaccessibleSpaceType
        /// array rather than the response wrapper.
        /// </summary>
        private object[] OnEndGetObstacles(System.IAsyncResult result) {
            InaccessibleSpaceType[] retVal = this.EndGetObstacles(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetObstaclesCompleted when a handler is attached; otherwise the obstacle list is
        /// discarded.
        /// </summary>
        private void OnGetObstaclesCompleted(object state) {
            if ((this.GetObstaclesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetObstaclesCompleted(this, new GetObstaclesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetObstaclesAsync() {
            this.GetObstaclesAsync(null);
        }
        
        /// <summary>
        /// Passes null as the argument array, which OnBeginGetObstacles ignores. userState flows
        /// unchanged to the completed event.
        /// </summary>
        public void GetObstaclesAsync(object userState) {
            if ((this.onBeginGetObstaclesDelegate == null)) {
                this.onBeginGetObstaclesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetObstacles);
            }
            if ((this.onEndGetObstaclesDelegate == null)) {
                this.onEndGetObstaclesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetObstacles);
            }
            if ((this.onGetObstaclesCompletedDelegate == null)) {
                this.onGetObstaclesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetObstaclesCompleted);
            }
            base.InvokeAsync(this.onBeginGetObstaclesDelegate, null, this.onEndGetObstaclesDelegate, this.onGetObstaclesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service accepts the object and returns nothing. Failures arrive only as
        /// exceptions.
        /// </summary>
        public void SaveMachineObject(MachineObjectType machineObjectData) {
            base.Channel.SaveMachineObject(machineObjectData);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveMachineObject(MachineObjectType machineObjectData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveMachineObject(machineObjectData, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveMachineObject(System.IAsyncResult result) {
            base.Channel.EndSaveMachineObject(result);
        }
        
        /// <summary>
        /// Reads machineObjectData from element 0 of the array built by SaveMachineObjectAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSaveMachineObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MachineObjectType machineObjectData = ((MachineObjectType)(inValues[0]));
            return this.BeginSaveMachineObject(machineObjectData, callback, asyncState);
        }
        
        /// <summary>
        /// The save has no result, so this adapter returns null. The completion handler builds a
        /// plain AsyncCompletedEventArgs and never reads e.Results.
        /// </summary>
        private object[] OnEndSaveMachineObject(System.IAsyncResult result) {
            this.EndSaveMachineObject(result);
            return null;
        }
        
        /// <summary>
        /// Reports only the error, the cancellation flag and userState, since a save yields no
        /// data.
        /// </summary>
        private void OnSaveMachineObjectCompleted(object state) {
            if ((this.SaveMachineObjectCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveMachineObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveMachineObjectAsync(MachineObjectType machineObjectData) {
            this.SaveMachineObjectAsync(machineObjectData, null);
        }
        
        /// <summary>
        /// Wraps machineObjectData in a one-element array for OnBeginSaveMachineObject and starts
        /// the call through InvokeAsync.
        /// </summary>
        public void SaveMachineObjectAsync(MachineObjectType machineObjectData, object userState) {
            if ((this.onBeginSaveMachineObjectDelegate == null)) {
                this.onBeginSaveMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginSaveMachineObject);
            }
            if ((this.onEndSaveMachineObjectDelegate == null)) {
                this.onEndSaveMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndSaveMachineObject);
            }
            if ((this.onSaveMachineObjectCompletedDelegate == null)) {
                this.onSaveMachineObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveMachineObjectCompleted);
            }
            base.InvokeAsync(this.onBeginSaveMachineObjectDelegate, new object[] {
                        machineObjectData}, this.onEndSaveMachineObjectDelegate, this.onSaveMachineObjectCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the new state of the referenced input signal as a blocking call with no result.
        /// </summary>
        public void SetSignal(ReferenceType inputSignal, bool signalOn) {
            base.Channel.SetSignal(inputSignal, signalOn);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSignal(ReferenceType inputSignal, bool signalOn, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSignal(inputSignal, signalOn, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetSignal(System.IAsyncResult result) {
            base.Channel.EndSetSignal(result);
        }
        
        /// <summary>
        /// signalOn arrives boxed as bool from SetSignalAsync. Unboxing requires exactly a boxed
        /// bool, so the element type in the array and this cast must stay in step, and a null in
        /// that slot throws NullReferenceException.
        /// </summary>
        private System.IAsyncResult OnBeginSetSignal(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType inputSignal = ((ReferenceType)(inValues[0]));
            bool signalOn = ((bool)(inValues[1]));
            return this.BeginSetSignal(inputSignal, signalOn, callback, asyncState);
        }
        
        /// <summary>
        /// Calls EndSetSignal so that a failure is rethrown here and captured by InvokeAsync into
        /// e.Error. There is no result, so the adapter returns null.
        /// </summary>
        private object[] OnEndSetSignal(System.IAsyncResult result) {
            this.EndSetSignal(result);
            return null;
        }
        
        /// <summary>
        /// Raises SetSignalCompleted with a plain AsyncCompletedEventArgs, because the operation
        /// returns nothing.
        /// </summary>
        private void OnSetSignalCompleted(object state) {
            if ((this.SetSignalCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetSignalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetSignalAsync(ReferenceType inputSignal, bool signalOn) {
            this.SetSignalAsync(inputSignal, signalOn, null);
        }
        
        /// <summary>
        /// Builds the array {inputSignal, signalOn}. The bool is boxed here, and OnBeginSetSignal
        /// unboxes it at index 1.
        /// </summary>
        public void SetSignalAsync(ReferenceType inputSignal, bool signalOn, object userState) {
            if ((this.onBeginSetSignalDelegate == null)) {
                this.onBeginSetSignalDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginSetSignal);
            }
            if ((this.onEndSetSignalDelegate == null)) {
                this.onEndSetSignalDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndSetSignal);
            }
            if ((this.onSetSignalCompletedDelegate == null)) {
                this.onSetSignalCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSignalCompleted);
            }
            base.InvokeAsync(this.onBeginSetSignalDelegate, new object[] {
                        inputSignal,
                        signalOn}, this.onEndSetSignalDelegate, this.onSetSignalCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with no arguments and no result; success is the absence of an exception.
        /// </summary>
        public void PersistMachineConfiguration() {
            base.Channel.PersistMachineConfiguration();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPersistMachineConfiguration(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPersistMachineConfiguration(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPersistMachineConfiguration(System.IAsyncResult result) {
            base.Channel.EndPersistMachineConfiguration(result);
        }
        
        /// <summary>
        /// Ignores inValues, which PersistMachineConfigurationAsync sets to null.
        /// </summary>
        private System.IAsyncResult OnBeginPersistMachineConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginPersistMachineConfiguration(callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call so any error reaches e.Error, then returns null, because there is no
        /// result to pass on.
        /// </summary>
        private object[] OnEndPersistMachineConfiguration(System.IAsyncResult result) {
            this.EndPersistMachineConfiguration(result);
            return null;
        }
        
        /// <summary>
        /// Raises PersistMachineConfigurationCompleted carrying only the error, cancellation and
        /// userState.
        /// </summary>
        private void OnPersistMachineConfigurationCompleted(object state) {
            if ((this.PersistMachineConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.PersistMachineConfigurationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PersistMachineConfigurationAsync() {
            this.PersistMachineConfigurationAsync(null);
        }
        
        /// <summary>
        /// Passes null as the argument array because the operation takes no input.
        /// </summary>
        public void PersistMachineConfigurationAsync(object userState) {
            if ((this.onBeginPersistMachineConfigurationDelegate == null)) {
                this.onBeginPersistMachineConfigurationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginPersistMachineConfiguration);
            }
            if ((this.onEndPersistMachineConfigurationDelegate == null)) {
                this.onEndPersistMachineConfigurationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndPersistMachineConfiguration);
            }
            if ((this.onPersistMachineConfigurationCompletedDelegate == null)) {
                this.onPersistMachineConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPersistMachineConfigurationCompleted);
            }
            base.InvokeAsync(this.onBeginPersistMachineConfigurationDelegate, null, this.onEndPersistMachineConfigurationDelegate, this.onPersistMachineConfigurationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the MachineObjectType the service creates from
        /// referenceObject.
        /// </summary>
        public MachineObjectType CreateMachineObject(ReferenceType referenceObject) {
            return base.Channel.CreateMachineObject(referenceObject);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateMachineObject(ReferenceType referenceObject, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateMachineObject(referenceObject, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectType EndCreateMachineObject(System.IAsyncResult result) {
            return base.Channel.EndCreateMachineObject(result);
        }
        
        /// <summary>
        /// Reads referenceObject from element 0 of the array built by CreateMachineObjectAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCreateMachineObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType referenceObject = ((ReferenceType)(inValues[0]));
            return this.BeginCreateMachineObject(referenceObject, callback, asyncState);
        }
        
        /// <summary>
        /// Places the created object in a one-element array, which
        /// CreateMachineObjectCompletedEventArgs receives as e.Results.
        /// </summary>
        private object[] OnEndCreateMachineObject(System.IAsyncResult result) {
            MachineObjectType retVal = this.EndCreateMachineObject(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CreateMachineObjectCompleted only when a handler is attached; otherwise the new
        /// object is not reported anywhere.
        /// </summary>
        private void OnCreateMachineObjectCompleted(object state) {
            if ((this.CreateMachineObjectCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateMachineObjectCompleted(this, new CreateMachineObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateMachineObjectAsync(ReferenceType referenceObject) {
            this.CreateMachineObjectAsync(referenceObject, null);
        }
        
        /// <summary>
        /// Boxes referenceObject into a one-element array and starts the call through the cached
        /// delegates.
        /// </summary>
        public void CreateMachineObjectAsync(ReferenceType referenceObject, object userState) {
            if ((this.onBeginCreateMachineObjectDelegate == null)) {
                this.onBeginCreateMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginCreateMachineObject);
            }
            if ((this.onEndCreateMachineObjectDelegate == null)) {
                this.onEndCreateMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndCreateMachineObject);
            }
            if ((this.onCreateMachineObjectCompletedDelegate == null)) {
                this.onCreateMachineObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateMachineObjectCompleted);
            }
            base.InvokeAsync(this.onBeginCreateMachineObjectDelegate, new object[] {
                        referenceObject}, this.onEndCreateMachineObjectDelegate, this.onCreateMachineObjectCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that passes the object reference and the parent reference in that order
        /// and returns the created MachineObjectType.
        /// </summary>
        public MachineObjectType CreateMachineObjectChild(ReferenceType referenceObject, ReferenceType parentReference) {
            return base.Channel.CreateMachineObjectChild(referenceObject, parentReference);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateMachineObjectChild(ReferenceType referenceObject, ReferenceType parentReference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateMachineObjectChild(referenceObject, parentReference, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectType EndCreateMachineObjectChild(System.IAsyncResult result) {
            return base.Channel.EndCreateMachineObjectChild(result);
        }
        
        /// <summary>
        /// Both elements are ReferenceType, so swapping referenceObject and parentReference would
        /// not fail either cast. Only the order {referenceObject, parentReference} used by
        /// CreateMachineObjectChildAsync keeps their roles apart.
        /// </summary>
        private System.IAsyncResult OnBeginCreateMachineObjectChild(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType referenceObject = ((ReferenceType)(inValues[0]));
            ReferenceType parentReference = ((ReferenceType)(inValues[1]));
            return this.BeginCreateMachineObjectChild(referenceObject, parentReference, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the new child object in a one-element array for e.Results.
        /// </summary>
        private object[] OnEndCreateMachineObjectChild(System.IAsyncResult result) {
            MachineObjectType retVal = this.EndCreateMachineObjectChild(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CreateMachineObjectChildCompleted with the typed args built from e.Results.
        /// </summary>
        private void OnCreateMachineObjectChildCompleted(object state) {
            if ((this.CreateMachineObjectChildCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateMachineObjectChildCompleted(this, new CreateMachineObjectChildCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateMachineObjectChildAsync(ReferenceType referenceObject, ReferenceType parentReference) {
            this.CreateMachineObjectChildAsync(referenceObject, parentReference, null);
        }
        
        /// <summary>
        /// The argument array must list referenceObject before parentReference to match the indices
        /// read in OnBeginCreateMachineObjectChild.
        /// </summary>
        public void CreateMachineObjectChildAsync(ReferenceType referenceObject, ReferenceType parentReference, object userState) {
            if ((this.onBeginCreateMachineObjectChildDelegate == null)) {
                this.onBeginCreateMachineObjectChildDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginCreateMachineObjectChild);
            }
            if ((this.onEndCreateMachineObjectChildDelegate == null)) {
                this.onEndCreateMachineObjectChildDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndCreateMachineObjectChild);
            }
            if ((this.onCreateMachineObjectChildCompletedDelegate == null)) {
                this.onCreateMachineObjectChildCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateMachineObjectChildCompleted);
            }
            base.InvokeAsync(this.onBeginCreateMachineObjectChildDelegate, new object[] {
                        referenceObject,
                        parentReference}, this.onEndCreateMachineObjectChildDelegate, this.onCreateMachineObjectChildCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends the source reference and targetName and returns the
        /// MachineObjectType from the service.
        /// </summary>
        public MachineObjectType CopyMachineObject(ReferenceType machineObjectSource, string targetName) {
            return base.Channel.CopyMachineObject(machineObjectSource, targetName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCopyMachineObject(ReferenceType machineObjectSource, string targetName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCopyMachineObject(machineObjectSource, targetName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectType EndCopyMachineObject(System.IAsyncResult result) {
            return base.Channel.EndCopyMachineObject(result);
        }
        
        /// <summary>
        /// Element 0 is cast to ReferenceType and element 1 to string. A null targetName passes the
        /// cast and is sent to the service as is.
        /// </summary>
        private System.IAsyncResult OnBeginCopyMachineObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType machineObjectSource = ((ReferenceType)(inValues[0]));
            string targetName = ((string)(inValues[1]));
            return this.BeginCopyMachineObject(machineObjectSource, targetName, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the copied object in a one-element array so the completion handler can hand it to
        /// CopyMachineObjectCompletedEventArgs.
        /// </summary>
        private object[] OnEndCopyMachineObject(System.IAsyncResult result) {
            MachineObjectType retVal = this.EndCopyMachineObject(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CopyMachineObjectCompleted when subscribed, carrying the copy together with any
        /// error and the caller's userState.
        /// </summary>
        private void OnCopyMachineObjectCompleted(object state) {
            if ((this.CopyMachineObjectCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CopyMachineObjectCompleted(this, new CopyMachineObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CopyMachineObjectAsync(ReferenceType machineObjectSource, string targetName) {
            this.CopyMachineObjectAsync(machineObjectSource, targetName, null);
        }
        
        /// <summary>
        /// Builds {machineObjectSource, targetName} in the order that OnBeginCopyMachineObject
        /// reads them.
        /// </summary>
        public void CopyMachineObjectAsync(ReferenceType machineObjectSource, string targetName, object userState) {
            if ((this.onBeginCopyMachineObjectDelegate == null)) {
                this.onBeginCopyMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginCopyMachineObject);
            }
            if ((this.onEndCopyMachineObjectDelegate == null)) {
                this.onEndCopyMachineObjectDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndCopyMachineObject);
            }
            if ((this.onCopyMachineObjectCompletedDelegate == null)) {
                this.onCopyMachineObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyMachineObjectCompleted);
            }
            base.InvokeAsync(this.onBeginCopyMachineObjectDelegate, new object[] {
                        machineObjectSource,
                        targetName}, this.onEndCopyMachineObjectDelegate, this.onCopyMachineObjectCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member that exchanges the RegisterVolatileObject request for a
        /// RegisterVolatileObject1 response. The public CreateVial overload reaches it through a
        /// cast to the interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterVolatileObject1 PalPlusMachineWebserviceSoap.CreateVial(RegisterVolatileObject request) {
            return base.Channel.CreateVial(request);
        }
        
        /// <summary>
        /// Packs target, index and sampleScopeId into a RegisterVolatileObject request, sends it
        /// through the explicit member, and returns only the RegisterVolatileObjectResult field of
        /// the response. For example, CreateVial(t, 2, 7u) sends a request whose target is t, index
        /// 2 and sampleScopeId 7.
        /// </summary>
        public ReferenceType CreateVial(ReferenceType target, int index, uint sampleScopeId) {
            RegisterVolatileObject inValue = new RegisterVolatileObject();
            inValue.target = target;
            inValue.index = index;
            inValue.sampleScopeId = sampleScopeId;
            RegisterVolatileObject1 retVal = ((PalPlusMachineWebserviceSoap)(this)).CreateVial(inValue);
            return retVal.RegisterVolatileObjectResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginCreateVial(RegisterVolatileObject request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateVial(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateVial(ReferenceType target, int index, uint sampleScopeId, System.AsyncCallback callback, object asyncState) {
            RegisterVolatileObject inValue = new RegisterVolatileObject();
            inValue.target = target;
            inValue.index = index;
            inValue.sampleScopeId = sampleScopeId;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginCreateVial(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterVolatileObject1 PalPlusMachineWebserviceSoap.EndCreateVial(System.IAsyncResult result) {
            return base.Channel.EndCreateVial(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReferenceType EndCreateVial(System.IAsyncResult result) {
            RegisterVolatileObject1 retVal = ((PalPlusMachineWebserviceSoap)(this)).EndCreateVial(result);
            return retVal.RegisterVolatileObjectResult;
        }
        
        /// <summary>
        /// Element 1 is unboxed as int and element 2 as uint. Unboxing needs the exact boxed type,
        /// so the argument array must box index as int and sampleScopeId as uint, or the cast
        /// throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginCreateVial(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType target = ((ReferenceType)(inValues[0]));
            int index = ((int)(inValues[1]));
            uint sampleScopeId = ((uint)(inValues[2]));
            return this.BeginCreateVial(target, index, sampleScopeId, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the unwrapping EndCreateVial, so e.Results holds the bare ReferenceType rather than
        /// the response wrapper.
        /// </summary>
        private object[] OnEndCreateVial(System.IAsyncResult result) {
            ReferenceType retVal = this.EndCreateVial(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CreateVialCompleted when a handler is attached; without one, the returned
        /// reference is discarded.
        /// </summary>
        private void OnCreateVialCompleted(object state) {
            if ((this.CreateVialCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateVialCompleted(this, new CreateVialCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState, so CreateVialCompleted handlers see a null UserState.
        /// </summary>
        public void CreateVialAsync(ReferenceType target, int index, uint sampleScopeId) {
            this.CreateVialAsync(target, index, sampleScopeId, null);
        }
    }
}
