/*
 * Exposes a SOAP service's machine-object, capability and activity queries through one WCF client,
 * in up to three calling styles: blocking calls, Begin/End pairs and event-based XxxAsync methods.
 * Some operations travel as request and response message objects. For those, an explicit interface
 * member forwards the object to base.Channel, while a public overload builds the request from
 * plain arguments, calls back through the interface and unwraps the single result property. Other
 * operations take and return plain values and go straight to the channel. The XxxAsync methods run
 * through ClientBase.InvokeAsync, which calls the private OnBegin and OnEnd helpers and then the
 * OnCompleted helper that raises the matching Completed event, using delegate fields that are
 * created on first use.
 */
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {

        /// <summary>
        /// Explicit interface member that ends the tree call and returns the whole response
        /// message; callers reach it only through a PalPlusMachineWebserviceSoap reference, which
        /// keeps it apart from the public overload below that has the same parameter list.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMachineObjectTreeResponse PalPlusMachineWebserviceSoap.EndGetMachineObjectTree(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectTree(result);
        }

        /// <summary>
        /// Public end of the tree call; it unwraps the response message so callers get the
        /// MachineObjectTreeType array directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectTreeType[] EndGetMachineObjectTree(System.IAsyncResult result) {
            // The interface cast matters here: both EndGetMachineObjectTree members take only an
            // IAsyncResult, so without the cast this line would bind to this same public method
            // and recurse forever instead of reaching the channel.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectTreeResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjectTree(result);
            return retVal.GetMachineObjectTreeResult;
        }

        /// <summary>
        /// Begin step handed to InvokeAsync; InvokeAsync passes back the same object array that
        /// GetMachineObjectTreeAsync built, so slot 0 is the machineObject argument.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectTree(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast expects slot 0 to hold a ReferenceType or null; any other object in that
            // slot throws InvalidCastException before a request is sent.
            ReferenceType machineObject = ((ReferenceType)(inValues[0]));
            return this.BeginGetMachineObjectTree(machineObject, callback, asyncState);
        }

        /// <summary>
        /// End step for InvokeAsync; it packs the single result into a one-element array, which
        /// InvokeAsync passes on as the Results of the completion state.
        /// </summary>
        private object[] OnEndGetMachineObjectTree(System.IAsyncResult result) {
            MachineObjectTreeType[] retVal = this.EndGetMachineObjectTree(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Completion step; InvokeAsync calls it through the SendOrPostCallback, with an
        /// InvokeAsyncCompletedEventArgs boxed in state.
        /// </summary>
        private void OnGetMachineObjectTreeCompleted(object state) {
            // With no subscriber the result is dropped, and so is any error the call produced,
            // because errors reach the caller only through the event arguments.
            if ((this.GetMachineObjectTreeCompleted != null)) {
                // The cast is sound because InvokeAsync always supplies this event-args type as
                // the state of the completion callback.
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Copies Results, Error, Cancelled and UserState into the operation's typed event
                // arguments, so handlers see the caller's userState unchanged and can tell
                // concurrent calls apart.
                this.GetMachineObjectTreeCompleted(this, new GetMachineObjectTreeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that passes a null userState, so handlers cannot tell two
        /// concurrent calls apart.
        /// </summary>
        public void GetMachineObjectTreeAsync(ReferenceType machineObject) {
            this.GetMachineObjectTreeAsync(machineObject, null);
        }

        /// <summary>
        /// Starts the tree query without blocking. For example, GetMachineObjectTreeAsync(r, "x")
        /// sends {r} to InvokeAsync, OnBegin reads r back from slot 0, OnEnd wraps the returned
        /// array, and the Completed event fires with UserState "x".
        /// </summary>
        public void GetMachineObjectTreeAsync(ReferenceType machineObject, object userState) {
            // The three delegates are created on the first call and reused by later calls on this
            // client instance, so repeated async calls do not allocate new delegates.
            if ((this.onBeginGetMachineObjectTreeDelegate == null)) {
                this.onBeginGetMachineObjectTreeDelegate = new BeginOperationDelegate(this.OnBeginGetMachineObjectTree);
            }
            if ((this.onEndGetMachineObjectTreeDelegate == null)) {
                this.onEndGetMachineObjectTreeDelegate = new EndOperationDelegate(this.OnEndGetMachineObjectTree);
            }
            if ((this.onGetMachineObjectTreeCompletedDelegate == null)) {
                this.onGetMachineObjectTreeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectTreeCompleted);
            }
            // Hands InvokeAsync the argument array together with the begin, end and completion
            // delegates; the order of the array items must match what OnBeginGetMachineObjectTree
            // reads.
            base.InvokeAsync(this.onBeginGetMachineObjectTreeDelegate, new object[] {
                        machineObject}, this.onEndGetMachineObjectTreeDelegate, this.onGetMachineObjectTreeCompletedDelegate, userState);
        }

        /// <summary>
        /// Wrapped form of the descriptions call; the request message carries no arguments, and the
        /// whole exchange is delegated to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMachineObjectDescriptionsResponse PalPlusMachineWebserviceSoap.GetMachineObjectDescriptions(GetMachineObjectDescriptionsRequest request) {
            return base.Channel.GetMachineObjectDescriptions(request);
        }

        /// <summary>
        /// Blocking call that returns the machine object descriptions as an array, unwrapped from
        /// the response message.
        /// </summary>
        public MachineObjectDescriptionType[] GetMachineObjectDescriptions() {
            // An empty request object is still required because the interface member takes a
            // message contract, even though the operation has no inputs.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectDescriptionsRequest inValue = new GetMachineObjectDescriptionsRequest();
            // The cast to the interface selects the explicit member that takes the request
            // message, which is the only overload that reaches the channel.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectDescriptionsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetMachineObjectDescriptions(inValue);
            return retVal.GetMachineObjectDescriptionsResult;
        }

        /// <summary>
        /// Explicit Begin for the descriptions call; it passes the request message, callback and
        /// state unchanged to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetMachineObjectDescriptions(GetMachineObjectDescriptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectDescriptions(request, callback, asyncState);
        }

        /// <summary>
        /// Public Begin that needs no arguments; it builds the empty request itself so callers
        /// never handle message objects.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectDescriptions(System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectDescriptionsRequest inValue = new GetMachineObjectDescriptionsRequest();
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetMachineObjectDescriptions(inValue, callback, asyncState);
        }

        /// <summary>
        /// Explicit End that returns the raw response message; the public End below unwraps it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMachineObjectDescriptionsResponse PalPlusMachineWebserviceSoap.EndGetMachineObjectDescriptions(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectDescriptions(result);
        }

        /// <summary>
        /// Public End; it must receive the IAsyncResult returned by the matching Begin call on this
        /// client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectDescriptionType[] EndGetMachineObjectDescriptions(System.IAsyncResult result) {
            // As with the tree call, the interface cast avoids binding to this same public method,
            // whose parameter list is identical.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetMachineObjectDescriptionsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetMachineObjectDescriptions(result);
            return retVal.GetMachineObjectDescriptionsResult;
        }

        /// <summary>
        /// InvokeAsync supplies a null inValues here because GetMachineObjectDescriptionsAsync
        /// passes null, and the array is never read.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectDescriptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetMachineObjectDescriptions(callback, asyncState);
        }

        /// <summary>
        /// Wraps the descriptions array as the only item of the results, as the completion path
        /// expects.
        /// </summary>
        private object[] OnEndGetMachineObjectDescriptions(System.IAsyncResult result) {
            MachineObjectDescriptionType[] retVal = this.EndGetMachineObjectDescriptions(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetMachineObjectDescriptionsCompleted only when a handler is attached; otherwise
        /// the outcome, including any error, is discarded.
        /// </summary>
        private void OnGetMachineObjectDescriptionsCompleted(object state) {
            if ((this.GetMachineObjectDescriptionsCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectDescriptionsCompleted(this, new GetMachineObjectDescriptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload without userState; handlers then receive a null UserState.
        /// </summary>
        public void GetMachineObjectDescriptionsAsync() {
            this.GetMachineObjectDescriptionsAsync(null);
        }

        /// <summary>
        /// Event-based form of the descriptions query; the work runs on the Begin/End pair above,
        /// and the result arrives through the Completed event.
        /// </summary>
        public void GetMachineObjectDescriptionsAsync(object userState) {
            // Delegates are built lazily on first use and kept in instance fields for later calls.
            if ((this.onBeginGetMachineObjectDescriptionsDelegate == null)) {
                this.onBeginGetMachineObjectDescriptionsDelegate = new BeginOperationDelegate(this.OnBeginGetMachineObjectDescriptions);
            }
            if ((this.onEndGetMachineObjectDescriptionsDelegate == null)) {
                this.onEndGetMachineObjectDescriptionsDelegate = new EndOperationDelegate(this.OnEndGetMachineObjectDescriptions);
            }
            if ((this.onGetMachineObjectDescriptionsCompletedDelegate == null)) {
                this.onGetMachineObjectDescriptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectDescriptionsCompleted);
            }
            // The argument array is null because the operation has no inputs, and
            // OnBeginGetMachineObjectDescriptions ignores it.
            base.InvokeAsync(this.onBeginGetMachineObjectDescriptionsDelegate, null, this.onEndGetMachineObjectDescriptionsDelegate, this.onGetMachineObjectDescriptionsCompletedDelegate, userState);
        }

        /// <summary>
        /// Plain-parameter operation: the reference goes straight to the channel and the single
        /// description comes straight back, with no message wrapper to unpack.
        /// </summary>
        public MachineObjectDescriptionType GetMachineObjectDescriptionByInstance(ReferenceType reference) {
            return base.Channel.GetMachineObjectDescriptionByInstance(reference);
        }

        /// <summary>
        /// Begin for the by-instance lookup; as a plain-parameter operation it needs no separate
        /// explicit interface member and calls the channel directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectDescriptionByInstance(ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectDescriptionByInstance(reference, callback, asyncState);
        }

        /// <summary>
        /// End for the by-instance lookup; it returns the channel's result unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectDescriptionType EndGetMachineObjectDescriptionByInstance(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectDescriptionByInstance(result);
        }

        /// <summary>
        /// Reads the reference that GetMachineObjectDescriptionByInstanceAsync placed in slot 0 and
        /// starts the Begin call with it.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectDescriptionByInstance(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            return this.BeginGetMachineObjectDescriptionByInstance(reference, callback, asyncState);
        }

        /// <summary>
        /// The single description is wrapped in a one-element array because InvokeAsync expects its
        /// results as an object array.
        /// </summary>
        private object[] OnEndGetMachineObjectDescriptionByInstance(System.IAsyncResult result) {
            MachineObjectDescriptionType retVal = this.EndGetMachineObjectDescriptionByInstance(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises the by-instance Completed event from the completion state, and does nothing if no
        /// handler is subscribed.
        /// </summary>
        private void OnGetMachineObjectDescriptionByInstanceCompleted(object state) {
            if ((this.GetMachineObjectDescriptionByInstanceCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectDescriptionByInstanceCompleted(this, new GetMachineObjectDescriptionByInstanceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetMachineObjectDescriptionByInstanceAsync(ReferenceType reference) {
            this.GetMachineObjectDescriptionByInstanceAsync(reference, null);
        }

        /// <summary>
        /// Event-based by-instance lookup; the delegates are cached on first call and the reference
        /// travels to OnBegin as slot 0 of the argument array.
        /// </summary>
        public void GetMachineObjectDescriptionByInstanceAsync(ReferenceType reference, object userState) {
            if ((this.onBeginGetMachineObjectDescriptionByInstanceDelegate == null)) {
                this.onBeginGetMachineObjectDescriptionByInstanceDelegate = new BeginOperationDelegate(this.OnBeginGetMachineObjectDescriptionByInstance);
            }
            if ((this.onEndGetMachineObjectDescriptionByInstanceDelegate == null)) {
                this.onEndGetMachineObjectDescriptionByInstanceDelegate = new EndOperationDelegate(this.OnEndGetMachineObjectDescriptionByInstance);
            }
            if ((this.onGetMachineObjectDescriptionByInstanceCompletedDelegate == null)) {
                this.onGetMachineObjectDescriptionByInstanceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectDescriptionByInstanceCompleted);
            }
            // The single-item array carries the reference to
            // OnBeginGetMachineObjectDescriptionByInstance, which casts slot 0 back to
            // ReferenceType.
            base.InvokeAsync(this.onBeginGetMachineObjectDescriptionByInstanceDelegate, new object[] {
                        reference}, this.onEndGetMachineObjectDescriptionByInstanceDelegate, this.onGetMachineObjectDescriptionByInstanceCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit member for the supported-children query; the request message wraps one
        /// reference and goes to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSupportedMachineObjectChildrenResponse PalPlusMachineWebserviceSoap.GetSupportedMachineObjectChildren(GetSupportedMachineObjectChildrenRequest request) {
            return base.Channel.GetSupportedMachineObjectChildren(request);
        }

        /// <summary>
        /// Blocking call that returns the ReferenceType array found in the response message for the
        /// given reference.
        /// </summary>
        public ReferenceType[] GetSupportedMachineObjectChildren(ReferenceType reference) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetSupportedMachineObjectChildrenRequest inValue = new GetSupportedMachineObjectChildrenRequest();
            // Copies the argument into the request message; a null reference is placed in the
            // message as is and not checked here.
            inValue.reference = reference;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetSupportedMachineObjectChildrenResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetSupportedMachineObjectChildren(inValue);
            return retVal.GetSupportedMachineObjectChildrenResult;
        }

        /// <summary>
        /// Explicit Begin for the children query, taking the prepared request message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetSupportedMachineObjectChildren(GetSupportedMachineObjectChildrenRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedMachineObjectChildren(request, callback, asyncState);
        }

        /// <summary>
        /// Public Begin; it builds the request message from the reference in the same way as the
        /// blocking call and then goes through the explicit member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSupportedMachineObjectChildren(ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetSupportedMachineObjectChildrenRequest inValue = new GetSupportedMachineObjectChildrenRequest();
            inValue.reference = reference;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetSupportedMachineObjectChildren(inValue, callback, asyncState);
        }

        /// <summary>
        /// Explicit End that returns the response message of the children query.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSupportedMachineObjectChildrenResponse PalPlusMachineWebserviceSoap.EndGetSupportedMachineObjectChildren(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedMachineObjectChildren(result);
        }

        /// <summary>
        /// Public End that unwraps the children array from the response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReferenceType[] EndGetSupportedMachineObjectChildren(System.IAsyncResult result) {
            // The interface cast is needed to avoid recursion, since this public method has the
            // same parameter list as the explicit End.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetSupportedMachineObjectChildrenResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetSupportedMachineObjectChildren(result);
            return retVal.GetSupportedMachineObjectChildrenResult;
        }

        /// <summary>
        /// Reads the reference from slot 0 of the array built by
        /// GetSupportedMachineObjectChildrenAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetSupportedMachineObjectChildren(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            return this.BeginGetSupportedMachineObjectChildren(reference, callback, asyncState);
        }

        /// <summary>
        /// Wraps the children array as the single result item for the completion step.
        /// </summary>
        private object[] OnEndGetSupportedMachineObjectChildren(System.IAsyncResult result) {
            ReferenceType[] retVal = this.EndGetSupportedMachineObjectChildren(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Forwards the completion state to GetSupportedMachineObjectChildrenCompleted handlers
        /// when any are attached.
        /// </summary>
        private void OnGetSupportedMachineObjectChildrenCompleted(object state) {
            if ((this.GetSupportedMachineObjectChildrenCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSupportedMachineObjectChildrenCompleted(this, new GetSupportedMachineObjectChildrenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload without userState; it passes null.
        /// </summary>
        public void GetSupportedMachineObjectChildrenAsync(ReferenceType reference) {
            this.GetSupportedMachineObjectChildrenAsync(reference, null);
        }

        /// <summary>
        /// Event-based children query; the delegate fields are filled on first call and reused
        /// afterwards.
        /// </summary>
        public void GetSupportedMachineObjectChildrenAsync(ReferenceType reference, object userState) {
            if ((this.onBeginGetSupportedMachineObjectChildrenDelegate == null)) {
                this.onBeginGetSupportedMachineObjectChildrenDelegate = new BeginOperationDelegate(this.OnBeginGetSupportedMachineObjectChildren);
            }
            if ((this.onEndGetSupportedMachineObjectChildrenDelegate == null)) {
                this.onEndGetSupportedMachineObjectChildrenDelegate = new EndOperationDelegate(this.OnEndGetSupportedMachineObjectChildren);
            }
            if ((this.onGetSupportedMachineObjectChildrenCompletedDelegate == null)) {
                this.onGetSupportedMachineObjectChildrenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedMachineObjectChildrenCompleted);
            }
            // Hands the reference to InvokeAsync as the only argument, in the slot that
            // OnBeginGetSupportedMachineObjectChildren reads.
            base.InvokeAsync(this.onBeginGetSupportedMachineObjectChildrenDelegate, new object[] {
                        reference}, this.onEndGetSupportedMachineObjectChildrenDelegate, this.onGetSupportedMachineObjectChildrenCompletedDelegate, userState);
        }

        /// <summary>
        /// Plain-parameter lookup of a description by its name; the string goes straight to the
        /// channel.
        /// </summary>
        public MachineObjectDescriptionType GetMachineObjectDescription(string descriptionName) {
            return base.Channel.GetMachineObjectDescription(descriptionName);
        }

        /// <summary>
        /// Begin for the name lookup, sent directly to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMachineObjectDescription(string descriptionName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMachineObjectDescription(descriptionName, callback, asyncState);
        }

        /// <summary>
        /// End for the name lookup; pass it the IAsyncResult from the matching Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectDescriptionType EndGetMachineObjectDescription(System.IAsyncResult result) {
            return base.Channel.EndGetMachineObjectDescription(result);
        }

        /// <summary>
        /// Slot 0 holds the name string; a null name is cast without error and sent on as is.
        /// </summary>
        private System.IAsyncResult OnBeginGetMachineObjectDescription(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string descriptionName = ((string)(inValues[0]));
            return this.BeginGetMachineObjectDescription(descriptionName, callback, asyncState);
        }

        /// <summary>
        /// Wraps the single description as the only result item.
        /// </summary>
        private object[] OnEndGetMachineObjectDescription(System.IAsyncResult result) {
            MachineObjectDescriptionType retVal = this.EndGetMachineObjectDescription(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetMachineObjectDescriptionCompleted with the typed event arguments if a handler
        /// exists.
        /// </summary>
        private void OnGetMachineObjectDescriptionCompleted(object state) {
            if ((this.GetMachineObjectDescriptionCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMachineObjectDescriptionCompleted(this, new GetMachineObjectDescriptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload that supplies a null userState.
        /// </summary>
        public void GetMachineObjectDescriptionAsync(string descriptionName) {
            this.GetMachineObjectDescriptionAsync(descriptionName, null);
        }

        /// <summary>
        /// Event-based name lookup; the same three-delegate pattern as the other operations, with
        /// the delegates cached per client instance.
        /// </summary>
        public void GetMachineObjectDescriptionAsync(string descriptionName, object userState) {
            if ((this.onBeginGetMachineObjectDescriptionDelegate == null)) {
                this.onBeginGetMachineObjectDescriptionDelegate = new BeginOperationDelegate(this.OnBeginGetMachineObjectDescription);
            }
            if ((this.onEndGetMachineObjectDescriptionDelegate == null)) {
                this.onEndGetMachineObjectDescriptionDelegate = new EndOperationDelegate(this.OnEndGetMachineObjectDescription);
            }
            if ((this.onGetMachineObjectDescriptionCompletedDelegate == null)) {
                this.onGetMachineObjectDescriptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMachineObjectDescriptionCompleted);
            }
            // The name travels as the only item of the argument array.
            base.InvokeAsync(this.onBeginGetMachineObjectDescriptionDelegate, new object[] {
                        descriptionName}, this.onEndGetMachineObjectDescriptionDelegate, this.onGetMachineObjectDescriptionCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit member for the capability descriptions call; it takes and returns message
        /// objects.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCapabilityDescriptionsResponse PalPlusMachineWebserviceSoap.GetCapabilityDescriptions(GetCapabilityDescriptionsRequest request) {
            return base.Channel.GetCapabilityDescriptions(request);
        }

        /// <summary>
        /// Blocking call that takes no arguments and returns the capability descriptions unwrapped
        /// from the response.
        /// </summary>
        public CapabilityDescriptionType[] GetCapabilityDescriptions() {
            // An empty request message is built because the interface member requires one even
            // though the operation has no inputs.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCapabilityDescriptionsRequest inValue = new GetCapabilityDescriptionsRequest();
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCapabilityDescriptionsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetCapabilityDescriptions(inValue);
            return retVal.GetCapabilityDescriptionsResult;
        }

        /// <summary>
        /// Explicit Begin that forwards the capability request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetCapabilityDescriptions(GetCapabilityDescriptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCapabilityDescriptions(request, callback, asyncState);
        }

        /// <summary>
        /// Public Begin; it builds the empty request so callers need only a callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCapabilityDescriptions(System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCapabilityDescriptionsRequest inValue = new GetCapabilityDescriptionsRequest();
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetCapabilityDescriptions(inValue, callback, asyncState);
        }

        /// <summary>
        /// Explicit End that returns the raw capability response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCapabilityDescriptionsResponse PalPlusMachineWebserviceSoap.EndGetCapabilityDescriptions(System.IAsyncResult result) {
            return base.Channel.EndGetCapabilityDescriptions(result);
        }

        /// <summary>
        /// Public End that returns the capability descriptions array from the response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CapabilityDescriptionType[] EndGetCapabilityDescriptions(System.IAsyncResult result) {
            // The interface cast reaches the explicit End; a call without it would resolve to this
            // method again.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetCapabilityDescriptionsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetCapabilityDescriptions(result);
            return retVal.GetCapabilityDescriptionsResult;
        }

        /// <summary>
        /// Ignores inValues, which is null for this operation, and starts the parameterless Begin.
        /// </summary>
        private System.IAsyncResult OnBeginGetCapabilityDescriptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetCapabilityDescriptions(callback, asyncState);
        }

        /// <summary>
        /// Wraps the capability array as the single result item.
        /// </summary>
        private object[] OnEndGetCapabilityDescriptions(System.IAsyncResult result) {
            CapabilityDescriptionType[] retVal = this.EndGetCapabilityDescriptions(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetCapabilityDescriptionsCompleted when it has subscribers; otherwise results and
        /// errors are dropped.
        /// </summary>
        private void OnGetCapabilityDescriptionsCompleted(object state) {
            if ((this.GetCapabilityDescriptionsCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCapabilityDescriptionsCompleted(this, new GetCapabilityDescriptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetCapabilityDescriptionsAsync() {
            this.GetCapabilityDescriptionsAsync(null);
        }

        /// <summary>
        /// Event-based capability descriptions query built on the public Begin/End pair.
        /// </summary>
        public void GetCapabilityDescriptionsAsync(object userState) {
            if ((this.onBeginGetCapabilityDescriptionsDelegate == null)) {
                this.onBeginGetCapabilityDescriptionsDelegate = new BeginOperationDelegate(this.OnBeginGetCapabilityDescriptions);
            }
            if ((this.onEndGetCapabilityDescriptionsDelegate == null)) {
                this.onEndGetCapabilityDescriptionsDelegate = new EndOperationDelegate(this.OnEndGetCapabilityDescriptions);
            }
            if ((this.onGetCapabilityDescriptionsCompletedDelegate == null)) {
                this.onGetCapabilityDescriptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCapabilityDescriptionsCompleted);
            }
            // A null argument array is enough because the begin helper reads no arguments.
            base.InvokeAsync(this.onBeginGetCapabilityDescriptionsDelegate, null, this.onEndGetCapabilityDescriptionsDelegate, this.onGetCapabilityDescriptionsCompletedDelegate, userState);
        }

        /// <summary>
        /// Plain-parameter lookup of one capability by name, forwarded directly to the channel.
        /// </summary>
        public CapabilityDescriptionType GetCapabilityDescription(string capabilityName) {
            return base.Channel.GetCapabilityDescription(capabilityName);
        }

        /// <summary>
        /// Begin for the single-capability lookup.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCapabilityDescription(string capabilityName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCapabilityDescription(capabilityName, callback, asyncState);
        }

        /// <summary>
        /// End for the single-capability lookup; it returns the channel result unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CapabilityDescriptionType EndGetCapabilityDescription(System.IAsyncResult result) {
            return base.Channel.EndGetCapabilityDescription(result);
        }

        /// <summary>
        /// Casts slot 0 back to the capability name that GetCapabilityDescriptionAsync stored
        /// there.
        /// </summary>
        private System.IAsyncResult OnBeginGetCapabilityDescription(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string capabilityName = ((string)(inValues[0]));
            return this.BeginGetCapabilityDescription(capabilityName, callback, asyncState);
        }

        /// <summary>
        /// Wraps the single capability description for the completion step.
        /// </summary>
        private object[] OnEndGetCapabilityDescription(System.IAsyncResult result) {
            CapabilityDescriptionType retVal = this.EndGetCapabilityDescription(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Forwards the outcome to GetCapabilityDescriptionCompleted handlers, if any are attached.
        /// </summary>
        private void OnGetCapabilityDescriptionCompleted(object state) {
            if ((this.GetCapabilityDescriptionCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCapabilityDescriptionCompleted(this, new GetCapabilityDescriptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload that supplies a null userState.
        /// </summary>
        public void GetCapabilityDescriptionAsync(string capabilityName) {
            this.GetCapabilityDescriptionAsync(capabilityName, null);
        }

        /// <summary>
        /// Event-based single-capability lookup; the delegates are created on first use and reused
        /// afterwards.
        /// </summary>
        public void GetCapabilityDescriptionAsync(string capabilityName, object userState) {
            if ((this.onBeginGetCapabilityDescriptionDelegate == null)) {
                this.onBeginGetCapabilityDescriptionDelegate = new BeginOperationDelegate(this.OnBeginGetCapabilityDescription);
            }
            if ((this.onEndGetCapabilityDescriptionDelegate == null)) {
                this.onEndGetCapabilityDescriptionDelegate = new EndOperationDelegate(this.OnEndGetCapabilityDescription);
            }
            if ((this.onGetCapabilityDescriptionCompletedDelegate == null)) {
                this.onGetCapabilityDescriptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCapabilityDescriptionCompleted);
            }
            // The capability name is the only argument item, matching what
            // OnBeginGetCapabilityDescription reads.
            base.InvokeAsync(this.onBeginGetCapabilityDescriptionDelegate, new object[] {
                        capabilityName}, this.onEndGetCapabilityDescriptionDelegate, this.onGetCapabilityDescriptionCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit member for the activity descriptions call; its request message carries the
        /// includeUnavailable flag.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetActivityDescriptionsResponse PalPlusMachineWebserviceSoap.GetActivityDescriptions(GetActivityDescriptionsRequest request) {
            return base.Channel.GetActivityDescriptions(request);
        }

        /// <summary>
        /// Blocking call that sends the flag inside a request message and returns the unwrapped
        /// activity descriptions array.
        /// </summary>
        public ActivityDescriptionType[] GetActivityDescriptions(bool includeUnavailable) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescriptionsRequest inValue = new GetActivityDescriptionsRequest();
            // The flag is the request's only content; whatever the service does with true or false
            // is decided remotely, not here.
            inValue.includeUnavailable = includeUnavailable;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescriptionsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetActivityDescriptions(inValue);
            return retVal.GetActivityDescriptionsResult;
        }

        /// <summary>
        /// Explicit Begin that forwards the activity request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetActivityDescriptions(GetActivityDescriptionsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityDescriptions(request, callback, asyncState);
        }

        /// <summary>
        /// Public Begin that wraps the flag into a request message before going through the
        /// explicit member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetActivityDescriptions(bool includeUnavailable, System.AsyncCallback callback, object asyncState) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescriptionsRequest inValue = new GetActivityDescriptionsRequest();
            inValue.includeUnavailable = includeUnavailable;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetActivityDescriptions(inValue, callback, asyncState);
        }

        /// <summary>
        /// Explicit End that returns the activity response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetActivityDescriptionsResponse PalPlusMachineWebserviceSoap.EndGetActivityDescriptions(System.IAsyncResult result) {
            return base.Channel.EndGetActivityDescriptions(result);
        }

        /// <summary>
        /// Public End that unwraps the activity descriptions array from the response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActivityDescriptionType[] EndGetActivityDescriptions(System.IAsyncResult result) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescriptionsResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetActivityDescriptions(result);
            return retVal.GetActivityDescriptionsResult;
        }

        /// <summary>
        /// Reads the flag from slot 0 of the array built by GetActivityDescriptionsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetActivityDescriptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing needs a boxed bool in slot 0; a null or any other type there throws before
            // a request is sent. For example, calling GetActivityDescriptionsAsync(true) stores a
            // boxed true, which unboxes back to true here.
            bool includeUnavailable = ((bool)(inValues[0]));
            return this.BeginGetActivityDescriptions(includeUnavailable, callback, asyncState);
        }

        /// <summary>
        /// Wraps the activity array as the single result item.
        /// </summary>
        private object[] OnEndGetActivityDescriptions(System.IAsyncResult result) {
            ActivityDescriptionType[] retVal = this.EndGetActivityDescriptions(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetActivityDescriptionsCompleted from the completion state when handlers exist.
        /// </summary>
        private void OnGetActivityDescriptionsCompleted(object state) {
            if ((this.GetActivityDescriptionsCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityDescriptionsCompleted(this, new GetActivityDescriptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState along with the flag.
        /// </summary>
        public void GetActivityDescriptionsAsync(bool includeUnavailable) {
            this.GetActivityDescriptionsAsync(includeUnavailable, null);
        }

        /// <summary>
        /// Event-based activity query; the delegate fields are filled on first call and shared by
        /// later calls.
        /// </summary>
        public void GetActivityDescriptionsAsync(bool includeUnavailable, object userState) {
            if ((this.onBeginGetActivityDescriptionsDelegate == null)) {
                this.onBeginGetActivityDescriptionsDelegate = new BeginOperationDelegate(this.OnBeginGetActivityDescriptions);
            }
            if ((this.onEndGetActivityDescriptionsDelegate == null)) {
                this.onEndGetActivityDescriptionsDelegate = new EndOperationDelegate(this.OnEndGetActivityDescriptions);
            }
            if ((this.onGetActivityDescriptionsCompletedDelegate == null)) {
                this.onGetActivityDescriptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityDescriptionsCompleted);
            }
            // Boxes the flag into the single-item argument array that
            // OnBeginGetActivityDescriptions unboxes.
            base.InvokeAsync(this.onBeginGetActivityDescriptionsDelegate, new object[] {
                        includeUnavailable}, this.onEndGetActivityDescriptionsDelegate, this.onGetActivityDescriptionsCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit member for the single-activity call. Its request type is GetActivityDescription
        /// and its response type is GetActivityDescription1, and the member name keeps the
        /// GetActivityDescrtiption spelling used by the interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetActivityDescription1 PalPlusMachineWebserviceSoap.GetActivityDescrtiption(GetActivityDescription request) {
            return base.Channel.GetActivityDescrtiption(request);
        }

        /// <summary>
        /// Blocking single-activity lookup; it packs the name and flag into the request message and
        /// returns GetActivityDescriptionResult from the response.
        /// </summary>
        public ActivityDescriptionType GetActivityDescrtiption(string activityName, bool includeUnavailable) {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescription inValue = new GetActivityDescription();
            // Both fields are set before the call, so the service receives the name and the flag
            // in one message.
            inValue.activityName = activityName;
            inValue.includeUnavailable = includeUnavailable;
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescription1 retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetActivityDescrtiption(inValue);
            return retVal.GetActivityDescriptionResult;
        }

        /// <summary>
        /// Explicit Begin for the single-activity call; it forwards the prepared request message,
        /// callback and state to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetActivityDescrtiption(GetActivityDescription request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityDescrtiption(request, callback, asyncState);
        }
    }
}
