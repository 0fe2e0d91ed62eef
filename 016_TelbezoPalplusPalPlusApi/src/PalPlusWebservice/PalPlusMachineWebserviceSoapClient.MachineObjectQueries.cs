/*
 * Gives callers the machine-object operations of the SOAP service in three forms each: blocking
 * calls, Begin/End pairs built on IAsyncResult, and event-based XxxAsync methods that raise a
 * matching Completed event. The operations whose contract uses request and response wrapper
 * messages implement the interface explicitly on those wrappers. Each of them also has public
 * overloads that build the wrapper from plain parameters and return the single result field.
 * DeleteMachineObject and HasMachineObjects pass their parameters to the channel directly. Every
 * event-based call goes through ClientBase.InvokeAsync with three delegates per operation: one
 * unpacks the boxed arguments, one boxes the results, and one raises the event.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap {
        
        /// <summary>
        /// Starts CreateVial through the event pattern. The begin, end and completion delegates are
        /// created on the first call and kept in fields. The arguments are then boxed in the order
        /// target, index, sampleScopeId, and the begin delegate has to unpack them at those same
        /// positions.
        /// </summary>
        public void CreateVialAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType target, int index, uint sampleScopeId, object userState) {
            if ((this.onBeginCreateVialDelegate == null)) {
                this.onBeginCreateVialDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginCreateVial);
            }
            if ((this.onEndCreateVialDelegate == null)) {
                this.onEndCreateVialDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndCreateVial);
            }
            if ((this.onCreateVialCompletedDelegate == null)) {
                this.onCreateVialCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateVialCompleted);
            }
            // InvokeAsync runs the begin delegate and hands the finished IAsyncResult to the end
            // delegate. It then posts the completion callback through an AsyncOperation created
            // for userState, so the callback runs on the synchronization context that was current
            // when this method was called. The callback receives an InvokeAsyncCompletedEventArgs
            // holding the results, any error, the cancel flag and userState.
            base.InvokeAsync(this.onBeginCreateVialDelegate, new object[] {
                        target,
                        index,
                        sampleScopeId}, this.onEndCreateVialDelegate, this.onCreateVialCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies. There is no return value, so a fault or a
        /// communication failure shows up as an exception thrown from the channel call.
        /// </summary>
        public void DeleteMachineObject(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference) {
            base.Channel.DeleteMachineObject(objectReference);
        }
        
        /// <summary>
        /// Returns once the request has been handed to the channel. The caller must later pass the
        /// returned IAsyncResult to EndDeleteMachineObject to complete the call, and any error from
        /// the service is thrown there.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteMachineObject(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteMachineObject(objectReference, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteMachineObject(System.IAsyncResult result) {
            base.Channel.EndDeleteMachineObject(result);
        }
        
        /// <summary>
        /// Index 0 of inValues must be the ReferenceType; DeleteMachineObjectAsync builds a
        /// one-element array of exactly that shape.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteMachineObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType)(inValues[0]));
            return this.BeginDeleteMachineObject(objectReference, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null instead of a result array because the operation is void.
        /// OnDeleteMachineObjectCompleted never reads e.Results, so nothing after this step needs
        /// an array.
        /// </summary>
        private object[] OnEndDeleteMachineObject(System.IAsyncResult result) {
            this.EndDeleteMachineObject(result);
            return null;
        }
        
        /// <summary>
        /// Raises the event with plain AsyncCompletedEventArgs, which carry only the error, the
        /// cancel flag and userState, since there is no result to pass on. If no handler is
        /// attached, an error from the delete goes unseen.
        /// </summary>
        private void OnDeleteMachineObjectCompleted(object state) {
            if ((this.DeleteMachineObjectCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteMachineObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState. Callers that start several deletes at once need the other
        /// overload, because userState is the only value the completion event returns that tells
        /// the calls apart.
        /// </summary>
        public void DeleteMachineObjectAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference) {
            this.DeleteMachineObjectAsync(objectReference, null);
        }
        
        /// <summary>
        /// Each of the three delegate fields is filled the first time this runs on a client
        /// instance and reused by every later call, so repeated deletes do not allocate new
        /// delegates.
        /// </summary>
        public void DeleteMachineObjectAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference, object userState) {
            if ((this.onBeginDeleteMachineObjectDelegate == null)) {
                this.onBeginDeleteMachineObjectDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginDeleteMachineObject);
            }
            if ((this.onEndDeleteMachineObjectDelegate == null)) {
                this.onEndDeleteMachineObjectDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndDeleteMachineObject);
            }
            if ((this.onDeleteMachineObjectCompletedDelegate == null)) {
                this.onDeleteMachineObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteMachineObjectCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteMachineObjectDelegate, new object[] {
                        objectReference}, this.onEndDeleteMachineObjectDelegate, this.onDeleteMachineObjectCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Message-contract form of the operation: the request and response wrappers are sent and
        /// received as they are. Because the implementation is explicit, it is reachable only
        /// through the interface type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetMachineObjectsReferences(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesRequest request) {
            return base.Channel.GetMachineObjectsReferences(request);
        }
        
        /// <summary>
        /// Wraps reference in a new GetMachineObjectsReferencesRequest, calls the explicit
        /// interface member and returns the array held in the response's
        /// GetMachineObjectsReferencesResult field.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetMachineObjectsReferences(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesRequest();
            inValue.reference = reference;
            // The cast to the interface is required because the overload that takes the request
            // wrapper is an explicit implementation and cannot be called through this directly.
            // Without the cast, overload resolution would find only this public method.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMachineObjectsReferences(inValue);
            return retVal.GetMachineObjectsReferencesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetMachineObjectsReferences(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectsReferences(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the same request wrapper as the blocking overload and starts the call through the
        /// explicit Begin member. The returned IAsyncResult belongs to the channel, so either End
        /// form can finish it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectsReferences(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesRequest();
            inValue.reference = reference;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjectsReferences(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetMachineObjectsReferences(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectsReferences(result);
        }
        
        /// <summary>
        /// Finishes a call started by either Begin form, because both lead to the same channel
        /// operation. It then unwraps GetMachineObjectsReferencesResult, so callers get the array
        /// and never see the response wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] EndGetMachineObjectsReferences(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsReferencesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjectsReferences(result);
            return retVal.GetMachineObjectsReferencesResult;
        }
        
        /// <summary>
        /// Reads the single ReferenceType at index 0 and goes through the public Begin overload,
        /// which does the request wrapping. The event path therefore shares one wrapping step with
        /// the Begin/End path.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectsReferences(object[] inValues, System.AsyncCallback callback, object asyncState) {
         Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType)(inValues[0]));
            return this.BeginGetMachineObjectsReferences(reference, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the unwrapped array as the only element of the result array, where
        /// GetMachineObjectsReferencesCompletedEventArgs receives it through e.Results.
        /// </summary>
        private object[] OnEndGetMachineObjectsReferences(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] retVal = this.EndGetMachineObjectsReferences(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Turns the generic completion state into GetMachineObjectsReferencesCompletedEventArgs.
        /// If no handler is attached, the returned references are thrown away.
        /// </summary>
        private void OnGetMachineObjectsReferencesCompleted(object state) {
            if ((this.GetMachineObjectsReferencesCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectsReferencesCompleted(this, new GetMachineObjectsReferencesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMachineObjectsReferencesAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference) {
            this.GetMachineObjectsReferencesAsync(reference, null);
        }
        
        /// <summary>
        /// Uses the same lazy delegate setup as the other XxxAsync methods. The argument array has
        /// one element, reference, which is what OnBeginGetMachineObjectsReferences reads at index
        /// 0.
        /// </summary>
        public void GetMachineObjectsReferencesAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, object userState) {
            if ((this.onBeginGetMachineObjectsReferencesDelegate == null)) {
                this.onBeginGetMachineObjectsReferencesDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObjectsReferences);
            }
            if ((this.onEndGetMachineObjectsReferencesDelegate == null)) {
                this.onEndGetMachineObjectsReferencesDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObjectsReferences);
            }
            if ((this.onGetMachineObjectsReferencesCompletedDelegate == null)) {
                this.onGetMachineObjectsReferencesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectsReferencesCompleted);
            }
            base.InvokeAsync(this.onBeginGetMachineObjectsReferencesDelegate, new object[] {
                        reference}, this.onEndGetMachineObjectsReferencesDelegate, this.onGetMachineObjectsReferencesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit message-contract member for the matching query. It takes and returns the
        /// wrapper types unchanged and can be reached only through the interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetMatchingMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsRequest request) {
            return base.Channel.GetMatchingMachineObjects(request);
        }
        
        /// <summary>
        /// Sends objectReference and parameterName together in one
        /// GetMatchingMachineObjectsRequest. Both are copied into the request unchanged; the client
        /// checks neither of them and returns whatever GetMatchingMachineObjectsResult holds.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetMatchingMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference, string parameterName) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsRequest();
            inValue.objectReference = objectReference;
            inValue.parameterName = parameterName;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMatchingMachineObjects(inValue);
            return retVal.GetMatchingMachineObjectsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetMatchingMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMatchingMachineObjects(request, callback, asyncState);
        }
        
        /// <summary>
        /// Fills the request wrapper with both values in the same way as the blocking overload,
        /// then starts the call through the explicit Begin member via the interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMatchingMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference, string parameterName, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsRequest();
            inValue.objectReference = objectReference;
            inValue.parameterName = parameterName;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMatchingMachineObjects(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetMatchingMachineObjects(System.IAsyncResult result) {
            return base.Channel.EndGetMatchingMachineObjects(result);
        }
        
        /// <summary>
        /// Finishes the call through the explicit End member and returns only
        /// GetMatchingMachineObjectsResult from the response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] EndGetMatchingMachineObjects(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMatchingMachineObjectsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMatchingMachineObjects(result);
            return retVal.GetMatchingMachineObjectsResult;
        }
        
        /// <summary>
        /// Position matters here: inValues[0] is cast to ReferenceType and inValues[1] to string.
        /// The array built in GetMatchingMachineObjectsAsync must therefore keep objectReference
        /// first, because a string at index 0 makes the first cast throw.
        /// </summary>
        private System.IAsyncResult OnBeginGetMatchingMachineObjects(object[] inValues, System.AsyncCallback callback, object asyncState) {
         Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType)(inValues[0]));
            string parameterName = ((string)(inValues[1]));
            return this.BeginGetMatchingMachineObjects(objectReference, parameterName, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the unwrapped reference array in a one-element object[], which is the shape
        /// ClientBase passes on as e.Results.
        /// </summary>
        private object[] OnEndGetMatchingMachineObjects(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] retVal = this.EndGetMatchingMachineObjects(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the results into GetMatchingMachineObjectsCompletedEventArgs together with the
        /// error, the cancel flag and userState. With no handler attached, nothing happens.
        /// </summary>
        private void OnGetMatchingMachineObjectsCompleted(object state) {
            if ((this.GetMatchingMachineObjectsCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMatchingMachineObjectsCompleted(this, new GetMatchingMachineObjectsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMatchingMachineObjectsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference, string parameterName) {
            this.GetMatchingMachineObjectsAsync(objectReference, parameterName, null);
        }
        
        /// <summary>
        /// Boxes the arguments in the order objectReference, parameterName, which is the order
        /// OnBeginGetMatchingMachineObjects unpacks them in. Adding or reordering parameters means
        /// changing both places together.
        /// </summary>
        public void GetMatchingMachineObjectsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType objectReference, string parameterName, object userState) {
            if ((this.onBeginGetMatchingMachineObjectsDelegate == null)) {
                this.onBeginGetMatchingMachineObjectsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMatchingMachineObjects);
            }
            if ((this.onEndGetMatchingMachineObjectsDelegate == null)) {
                this.onEndGetMatchingMachineObjectsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMatchingMachineObjects);
            }
            if ((this.onGetMatchingMachineObjectsCompletedDelegate == null)) {
                this.onGetMatchingMachineObjectsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMatchingMachineObjectsCompleted);
            }
            base.InvokeAsync(this.onBeginGetMatchingMachineObjectsDelegate, new object[] {
                        objectReference,
                        parameterName}, this.onEndGetMatchingMachineObjectsDelegate, this.onGetMatchingMachineObjectsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit message-contract member for the fragment query; it passes the request and
        /// response wrappers between caller and channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRequest request) {
            return base.Channel.GetMachineObjects(request);
        }
        
        /// <summary>
        /// Queries by a ParameterFragment instead of a reference and returns full MachineObjectType
        /// entries instead of references. The fragment goes into a GetMachineObjectsRequest, and
        /// GetMachineObjectsResult is returned as received.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] GetMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRequest();
            inValue.parameterFragment = parameterFragment;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMachineObjects(inValue);
            return retVal.GetMachineObjectsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjects(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps parameterFragment the same way as the blocking overload and starts the call
        /// through the interface cast. The call has to be finished with an End method so that
        /// errors come out.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRequest();
            inValue.parameterFragment = parameterFragment;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjects(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetMachineObjects(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjects(result);
        }
        
        /// <summary>
        /// Unwraps GetMachineObjectsResult after the explicit End member returns the response
        /// wrapper. An exception raised by the channel's End passes straight through.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] EndGetMachineObjects(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjects(result);
            return retVal.GetMachineObjectsResult;
        }
        
        /// <summary>
        /// Casts index 0 back to ParameterFragment; GetMachineObjectsAsync supplies a one-element
        /// array of that type.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjects(object[] inValues, System.AsyncCallback callback, object asyncState) {
         Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment)(inValues[0]));
            return this.BeginGetMachineObjects(parameterFragment, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the MachineObjectType array as the only result element, which
        /// GetMachineObjectsCompletedEventArgs later reads through e.Results.
        /// </summary>
        private object[] OnEndGetMachineObjects(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] retVal = this.EndGetMachineObjects(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetMachineObjectsCompleted with typed event args built from the generic
        /// completion state. If nobody is subscribed, the result is dropped.
        /// </summary>
        private void OnGetMachineObjectsCompleted(object state) {
            if ((this.GetMachineObjectsCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectsCompleted(this, new GetMachineObjectsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMachineObjectsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment) {
            this.GetMachineObjectsAsync(parameterFragment, null);
        }
        
        /// <summary>
        /// Creates the three delegates on the first call and reuses them after that. The single
        /// parameterFragment goes into the argument array at index 0.
        /// </summary>
        public void GetMachineObjectsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, object userState) {
            if ((this.onBeginGetMachineObjectsDelegate == null)) {
                this.onBeginGetMachineObjectsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObjects);
            }
            if ((this.onEndGetMachineObjectsDelegate == null)) {
                this.onEndGetMachineObjectsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObjects);
            }
            if ((this.onGetMachineObjectsCompletedDelegate == null)) {
                this.onGetMachineObjectsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectsCompleted);
            }
            base.InvokeAsync(this.onBeginGetMachineObjectsDelegate, new object[] {
                        parameterFragment}, this.onEndGetMachineObjectsDelegate, this.onGetMachineObjectsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the service's bool directly, with no request wrapper, unlike the list queries
        /// around it.
        /// </summary>
        public bool HasMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference) {
            return base.Channel.HasMachineObjects(reference);
        }
        
        /// <summary>
        /// Starts the check on the channel and returns its IAsyncResult. The bool comes back only
        /// from EndHasMachineObjects.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginHasMachineObjects(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginHasMachineObjects(reference, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool reported by the channel. A fault from the service is thrown here rather
        /// than at Begin time.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndHasMachineObjects(System.IAsyncResult result) {
            return base.Channel.EndHasMachineObjects(result);
        }
        
        /// <summary>
        /// Reads the ReferenceType at index 0, which is where HasMachineObjectsAsync placed it.
        /// </summary>
        private System.IAsyncResult OnBeginHasMachineObjects(object[] inValues, System.AsyncCallback callback, object asyncState) {
         Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType)(inValues[0]));
            return this.BeginHasMachineObjects(reference, callback, asyncState);
        }
        
        /// <summary>
        /// The bool is boxed into the array, and HasMachineObjectsCompletedEventArgs gets it back
        /// through e.Results.
        /// </summary>
        private object[] OnEndHasMachineObjects(System.IAsyncResult result) {
            bool retVal = this.EndHasMachineObjects(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds HasMachineObjectsCompletedEventArgs from the completion state and raises the
        /// event only when a handler is attached.
        /// </summary>
        private void OnHasMachineObjectsCompleted(object state) {
            if ((this.HasMachineObjectsCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.HasMachineObjectsCompleted(this, new HasMachineObjectsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void HasMachineObjectsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference) {
            this.HasMachineObjectsAsync(reference, null);
        }
        
        /// <summary>
        /// Sets up the delegates once, then passes reference as the one-element argument array to
        /// InvokeAsync together with userState.
        /// </summary>
        public void HasMachineObjectsAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, object userState) {
            if ((this.onBeginHasMachineObjectsDelegate == null)) {
                this.onBeginHasMachineObjectsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginHasMachineObjects);
            }
            if ((this.onEndHasMachineObjectsDelegate == null)) {
                this.onEndHasMachineObjectsDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndHasMachineObjects);
            }
            if ((this.onHasMachineObjectsCompletedDelegate == null)) {
                this.onHasMachineObjectsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnHasMachineObjectsCompleted);
            }
            base.InvokeAsync(this.onBeginHasMachineObjectsDelegate, new object[] {
                        reference}, this.onEndHasMachineObjectsDelegate, this.onHasMachineObjectsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit message-contract member for the recursive fragment query; it sends and returns
        /// the wrappers unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetMachineObjectsRecursive(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveRequest request) {
            return base.Channel.GetMachineObjectsRecursive(request);
        }
        
        /// <summary>
        /// Has the same shape as GetMachineObjects but uses GetMachineObjectsRecursiveRequest and
        /// its own service operation. The recursion therefore happens in a single service call, not
        /// in a loop over GetMachineObjects on the client.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] GetMachineObjectsRecursive(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveRequest();
            inValue.parameterFragment = parameterFragment;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMachineObjectsRecursive(inValue);
            return retVal.GetMachineObjectsRecursiveResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetMachineObjectsRecursive(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectsRecursive(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the recursive request wrapper and starts it through the explicit Begin member.
        /// Completion must go through EndGetMachineObjectsRecursive to get the unwrapped array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectsRecursive(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveRequest();
            inValue.parameterFragment = parameterFragment;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjectsRecursive(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetMachineObjectsRecursive(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectsRecursive(result);
        }
        
        /// <summary>
        /// Unwraps GetMachineObjectsRecursiveResult from the response that the explicit End member
        /// returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] EndGetMachineObjectsRecursive(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsRecursiveResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjectsRecursive(result);
            return retVal.GetMachineObjectsRecursiveResult;
        }
        
        /// <summary>
        /// Unpacks the ParameterFragment from index 0 and forwards it to the public Begin overload,
        /// which does the wrapping.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectsRecursive(object[] inValues, System.AsyncCallback callback, object asyncState) {
         Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment)(inValues[0]));
            return this.BeginGetMachineObjectsRecursive(parameterFragment, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the array as the only element, which is the object[] shape that ClientBase
        /// forwards to the completion callback.
        /// </summary>
        private object[] OnEndGetMachineObjectsRecursive(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] retVal = this.EndGetMachineObjectsRecursive(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetMachineObjectsRecursiveCompleted with typed args. An error from the call is
        /// reported only through e.Error, and only if a handler is attached.
        /// </summary>
        private void OnGetMachineObjectsRecursiveCompleted(object state) {
            if ((this.GetMachineObjectsRecursiveCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectsRecursiveCompleted(this, new GetMachineObjectsRecursiveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMachineObjectsRecursiveAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment) {
            this.GetMachineObjectsRecursiveAsync(parameterFragment, null);
        }
        
        /// <summary>
        /// Uses the same lazy delegate setup as the other XxxAsync methods. The fragment is the
        /// only argument, at index 0.
        /// </summary>
        public void GetMachineObjectsRecursiveAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, object userState) {
            if ((this.onBeginGetMachineObjectsRecursiveDelegate == null)) {
                this.onBeginGetMachineObjectsRecursiveDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObjectsRecursive);
            }
            if ((this.onEndGetMachineObjectsRecursiveDelegate == null)) {
                this.onEndGetMachineObjectsRecursiveDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObjectsRecursive);
            }
            if ((this.onGetMachineObjectsRecursiveCompletedDelegate == null)) {
                this.onGetMachineObjectsRecursiveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectsRecursiveCompleted);
            }
            base.InvokeAsync(this.onBeginGetMachineObjectsRecursiveDelegate, new object[] {
                        parameterFragment}, this.onEndGetMachineObjectsRecursiveDelegate, this.onGetMachineObjectsRecursiveCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit message-contract member for the typed query; the GetMachineObjectsOfTypeRequest
        /// and its response pass through unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetMachineObjectsOfType(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeRequest request) {
            return base.Channel.GetMachineObjectsOfType(request);
        }
        
        /// <summary>
        /// Puts the reference, the parameter fragment and the recurse flag into one request. All
        /// three are copied into GetMachineObjectsOfTypeRequest unchanged, and the client does not
        /// decide how they combine.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] GetMachineObjectsOfType(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, bool recurse) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeRequest();
            inValue.reference = reference;
            inValue.parameterFragment = parameterFragment;
            inValue.recurse = recurse;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMachineObjectsOfType(inValue);
            return retVal.GetMachineObjectsOfTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetMachineObjectsOfType(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectsOfType(request, callback, asyncState);
        }
        
        /// <summary>
        /// Fills the same three request fields as the blocking overload and starts the call through
        /// the interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectsOfType(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, bool recurse, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeRequest();
            inValue.reference = reference;
            inValue.parameterFragment = parameterFragment;
            inValue.recurse = recurse;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjectsOfType(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetMachineObjectsOfType(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectsOfType(result);
        }
        
        /// <summary>
        /// Unwraps GetMachineObjectsOfTypeResult from the response that the explicit End member
        /// returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] EndGetMachineObjectsOfType(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectsOfTypeResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjectsOfType(result);
            return retVal.GetMachineObjectsOfTypeResult;
        }
        
        /// <summary>
        /// For example, GetMachineObjectsOfTypeAsync(r, f, true) produces inValues = [r, f, true].
        /// This method unboxes index 2 back to bool, so that slot must always hold a boxed bool; a
        /// null there makes the unboxing throw.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectsOfType(object[] inValues, System.AsyncCallback callback, object asyncState) {
         Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType)(inValues[0]));
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment)(inValues[1]));
            bool recurse = ((bool)(inValues[2]));
            return this.BeginGetMachineObjectsOfType(reference, parameterFragment, recurse, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the MachineObjectType array as the single element that
        /// GetMachineObjectsOfTypeCompletedEventArgs reads through e.Results.
        /// </summary>
        private object[] OnEndGetMachineObjectsOfType(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] retVal = this.EndGetMachineObjectsOfType(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds GetMachineObjectsOfTypeCompletedEventArgs from the completion state and raises
        /// the event only when a handler is attached.
        /// </summary>
        private void OnGetMachineObjectsOfTypeCompleted(object state) {
            if ((this.GetMachineObjectsOfTypeCompleted != null)) {
                System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectsOfTypeCompleted(this, new GetMachineObjectsOfTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers cannot use userState to tell apart several typed
        /// queries that are running at once.
        /// </summary>
        public void GetMachineObjectsOfTypeAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, bool recurse) {
            this.GetMachineObjectsOfTypeAsync(reference, parameterFragment, recurse, null);
        }
        
        /// <summary>
        /// Creates the delegates on the first call. The argument array must keep the order
        /// reference, parameterFragment, recurse, because OnBeginGetMachineObjectsOfType reads
        /// positions 0, 1 and 2 in that order.
        /// </summary>
        public void GetMachineObjectsOfTypeAsync(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType reference, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ParameterFragment parameterFragment, bool recurse, object userState) {
            if ((this.onBeginGetMachineObjectsOfTypeDelegate == null)) {
                this.onBeginGetMachineObjectsOfTypeDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetMachineObjectsOfType);
            }
            if ((this.onEndGetMachineObjectsOfTypeDelegate == null)) {
                this.onEndGetMachineObjectsOfTypeDelegate = new System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetMachineObjectsOfType);
            }
            if ((this.onGetMachineObjectsOfTypeCompletedDelegate == null)) {
                this.onGetMachineObjectsOfTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectsOfTypeCompleted);
            }
            base.InvokeAsync(this.onBeginGetMachineObjectsOfTypeDelegate, new object[] {
                        reference,
                        parameterFragment,
                        recurse}, this.onEndGetMachineObjectsOfTypeDelegate, this.onGetMachineObjectsOfTypeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit message-contract member for the tree query; it sends and returns the wrappers
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetMachineObjectTree(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeRequest request) {
            return base.Channel.GetMachineObjectTree(request);
        }
        
        /// <summary>
        /// Returns MachineObjectTreeType entries for one machineObject reference, taken from
        /// GetMachineObjectTreeResult after the wrapped call.
        /// </summary>
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectTreeType[] GetMachineObjectTree(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType machineObject) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeRequest();
            inValue.machineObject = machineObject;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMachineObjectTree(inValue);
            return retVal.GetMachineObjectTreeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetMachineObjectTree(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectTree(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps machineObject in the same way as the blocking overload and starts the call through
        /// the explicit Begin member. The IAsyncResult returned is the channel's own.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectTree(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType machineObject, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeRequest();
            inValue.machineObject = machineObject;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjectTree(inValue, callback, asyncState);
        }
    }
}
