/*
 * Forwards each operation here (state description, running activities, axis moves, tool and head
 * moves, position reads, teaching on and off) to the WCF channel held by ClientBase, offering up
 * to three calling styles per operation. The synchronous and Begin/End methods call base.Channel
 * directly. Each XxxAsync method hands a boxed argument array to ClientBase.InvokeAsync, which
 * calls the private OnBeginXxx, then OnEndXxx when the call finishes, then posts OnXxxCompleted to
 * raise the matching Completed event. OnBeginXxx must unpack the array in the same order XxxAsync
 * packs it, and the three delegates per operation are cached in fields created on first use.
 * GetRunningActivities is the one operation that goes through request and response wrapper types,
 * which its public overloads build and unwrap.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ServiceModel;
    using System.ComponentModel;
    
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        /// <summary>
        /// Starts the state-description call on the channel without blocking; the returned
        /// IAsyncResult must later be passed to EndGetStateDescription to get the result. The
        /// Advanced browsable state hides this Begin/End pair from default IntelliSense listings,
        /// so GetStateDescriptionAsync is the style callers see first.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStateDescription(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStateDescription(callback, asyncState);
        }

        /// <summary>
        /// Waits for the call begun by BeginGetStateDescription and returns the decoded
        /// StateDescriptionType; an exception from the call surfaces here, at End time, rather than
        /// at Begin time.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public StateDescriptionType EndGetStateDescription(System.IAsyncResult result) {
            return base.Channel.EndGetStateDescription(result);
        }

        /// <summary>
        /// Begin step handed to InvokeAsync. The operation takes no arguments, so inValues is
        /// ignored; GetStateDescriptionAsync passes null for it.
        /// </summary>
        private System.IAsyncResult OnBeginGetStateDescription(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetStateDescription(callback, asyncState);
        }

        /// <summary>
        /// End step handed to InvokeAsync: wraps the single return value in a one-element array,
        /// which InvokeAsync keeps as Results and OnGetStateDescriptionCompleted passes on to the
        /// typed event args.
        /// </summary>
        private object[] OnEndGetStateDescription(System.IAsyncResult result) {
            StateDescriptionType retVal = this.EndGetStateDescription(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Completion callback posted by InvokeAsync; state is the InvokeAsyncCompletedEventArgs it
        /// built. With no subscriber nothing happens, so an error from the call goes unseen.
        /// Otherwise Results, Error, Cancelled and UserState are copied into
        /// GetStateDescriptionCompletedEventArgs for the handler.
        /// </summary>
        private void OnGetStateDescriptionCompleted(object state) {
            if ((this.GetStateDescriptionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetStateDescriptionCompleted(this, new GetStateDescriptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Same as calling the overload below with a null userState, so handlers cannot tell
        /// overlapping calls apart by UserState.
        /// </summary>
        public void GetStateDescriptionAsync() {
            this.GetStateDescriptionAsync(null);
        }

        public void GetStateDescriptionAsync(object userState) {
            // The three delegates are created on the first call and kept in fields, so later calls
            // reuse the same instances instead of allocating new ones each time.
            if ((this.onBeginGetStateDescriptionDelegate == null)) {
                this.onBeginGetStateDescriptionDelegate = new BeginOperationDelegate(this.OnBeginGetStateDescription);
            }
            if ((this.onEndGetStateDescriptionDelegate == null)) {
                this.onEndGetStateDescriptionDelegate = new EndOperationDelegate(this.OnEndGetStateDescription);
            }
            if ((this.onGetStateDescriptionCompletedDelegate == null)) {
                this.onGetStateDescriptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStateDescriptionCompleted);
            }
            // No argument array is passed because the operation takes none; userState travels
            // unchanged to the Completed event's UserState.
            base.InvokeAsync(this.onBeginGetStateDescriptionDelegate, null, this.onEndGetStateDescriptionDelegate, this.onGetStateDescriptionCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit interface member working on the wrapper message types. The public overloads
        /// below build the request and unwrap the response, so callers of the class normally never
        /// touch these wrappers.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetRunningActivitiesResponse PalPlusMachineWebserviceSoap.GetRunningActivities(GetRunningActivitiesRequest request) {
            return base.Channel.GetRunningActivities(request);
        }
        
        /// <summary>
        /// Wraps resource in a GetRunningActivitiesRequest, sends it through the explicit interface
        /// member and returns the array held in the response. The cast to the interface is needed
        /// because an explicit implementation can only be reached through the interface type.
        /// </summary>
        public ActivityType[] GetRunningActivities(RobotResources resource) {
            GetRunningActivitiesRequest inValue = new GetRunningActivitiesRequest();
            inValue.resource = resource;
            GetRunningActivitiesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetRunningActivities(inValue);
            return retVal.GetRunningActivitiesResult;
        }

        /// <summary>
        /// Starts the wrapped-message call on the channel; reached through the interface cast in
        /// the public BeginGetRunningActivities.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetRunningActivities(GetRunningActivitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRunningActivities(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the request wrapper from resource, then starts the call through the explicit
        /// interface member; the returned IAsyncResult belongs to EndGetRunningActivities.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRunningActivities(RobotResources resource, System.AsyncCallback callback, object asyncState) {
            GetRunningActivitiesRequest inValue = new GetRunningActivitiesRequest();
            inValue.resource = resource;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetRunningActivities(inValue, callback, asyncState);
        }

        /// <summary>
        /// Returns the raw response wrapper; the public EndGetRunningActivities takes the result
        /// array out of it.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetRunningActivitiesResponse PalPlusMachineWebserviceSoap.EndGetRunningActivities(System.IAsyncResult result) {
            return base.Channel.EndGetRunningActivities(result);
        }
        
        /// <summary>
        /// Completes the call through the explicit member and returns GetRunningActivitiesResult
        /// from the response; an exception from the channel's End call propagates before any
        /// unwrapping takes place.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ActivityType[] EndGetRunningActivities(System.IAsyncResult result) {
            GetRunningActivitiesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetRunningActivities(result);
            return retVal.GetRunningActivitiesResult;
        }

        /// <summary>
        /// inValues is the one-element array built in GetRunningActivitiesAsync; index 0 is unboxed
        /// as RobotResources, so the array layout there and this cast must change together.
        /// </summary>
        private System.IAsyncResult OnBeginGetRunningActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RobotResources resource = ((RobotResources)(inValues[0]));
            return this.BeginGetRunningActivities(resource, callback, asyncState);
        }

        /// <summary>
        /// Returns the already unwrapped ActivityType array as the single element of Results, so
        /// event handlers get the array, not the wrapper.
        /// </summary>
        private object[] OnEndGetRunningActivities(System.IAsyncResult result) {
            ActivityType[] retVal = this.EndGetRunningActivities(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// With a subscriber, the boxed results and the error and cancel state go into
        /// GetRunningActivitiesCompletedEventArgs; without one, the outcome is discarded.
        /// </summary>
        private void OnGetRunningActivitiesCompleted(object state) {
            if ((this.GetRunningActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRunningActivitiesCompleted(this, new GetRunningActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState, so completions of overlapping calls cannot be matched to their
        /// calls by UserState.
        /// </summary>
        public void GetRunningActivitiesAsync(RobotResources resource) {
            this.GetRunningActivitiesAsync(resource, null);
        }

        /// <summary>
        /// Delegates are created once and cached, as in the other Async methods; each operation has
        /// its own three fields.
        /// </summary>
        public void GetRunningActivitiesAsync(RobotResources resource, object userState) {
            if ((this.onBeginGetRunningActivitiesDelegate == null)) {
                this.onBeginGetRunningActivitiesDelegate = new BeginOperationDelegate(this.OnBeginGetRunningActivities);
            }
            if ((this.onEndGetRunningActivitiesDelegate == null)) {
                this.onEndGetRunningActivitiesDelegate = new EndOperationDelegate(this.OnEndGetRunningActivities);
            }
            if ((this.onGetRunningActivitiesCompletedDelegate == null)) {
                this.onGetRunningActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRunningActivitiesCompleted);
            }
            // resource is boxed into a one-element array that OnBeginGetRunningActivities reads
            // back from index 0.
            base.InvokeAsync(this.onBeginGetRunningActivitiesDelegate, new object[] {
                        resource}, this.onEndGetRunningActivitiesDelegate, this.onGetRunningActivitiesCompletedDelegate, userState);
        }

        /// <summary>
        /// Synchronous call straight to the channel with all six arguments in order. It returns
        /// nothing, so success shows only as the absence of an exception.
        /// </summary>
        public void MoveToPositionSynchronized(System.Guid clientId, ReferenceType objectReference, RobotAxis firstAxis, RobotAxis secondAxis, RobotPart robotPart, double position) {
            base.Channel.MoveToPositionSynchronized(clientId, objectReference, firstAxis, secondAxis, robotPart, position);
        }
        
        /// <summary>
        /// Starts the two-axis move on the channel; call EndMoveToPositionSynchronized with the
        /// returned IAsyncResult to learn whether it finished or failed.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMoveToPositionSynchronized(System.Guid clientId, ReferenceType objectReference, RobotAxis firstAxis, RobotAxis secondAxis, RobotPart robotPart, double position, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMoveToPositionSynchronized(clientId, objectReference, firstAxis, secondAxis, robotPart, position, callback, asyncState);
        }

        /// <summary>
        /// Returns nothing on success; its job is to complete the call and let any error from it
        /// propagate.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void EndMoveToPositionSynchronized(System.IAsyncResult result) {
            base.Channel.EndMoveToPositionSynchronized(result);
        }

        /// <summary>
        /// Unpacks the six boxed values in the order MoveToPositionSynchronizedAsync packs them:
        /// clientId, objectReference, firstAxis, secondAxis, robotPart, position. Swapping
        /// firstAxis and secondAxis in that array would silently swap the axes sent, since both are
        /// RobotAxis, whereas moving position to another index makes the cast there fail, because a
        /// boxed double cannot be unboxed as another type.
        /// </summary>
        private System.IAsyncResult OnBeginMoveToPositionSynchronized(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            ReferenceType objectReference = ((ReferenceType)(inValues[1]));
            RobotAxis firstAxis = ((RobotAxis)(inValues[2]));
            RobotAxis secondAxis = ((RobotAxis)(inValues[3]));
            RobotPart robotPart = ((RobotPart)(inValues[4]));
            double position = ((double)(inValues[5]));
            return this.BeginMoveToPositionSynchronized(clientId, objectReference, firstAxis, secondAxis, robotPart, position, callback, asyncState);
        }

        /// <summary>
        /// The operation returns no value, so Results is null; the completion callback therefore
        /// raises plain AsyncCompletedEventArgs with no result.
        /// </summary>
        private object[] OnEndMoveToPositionSynchronized(System.IAsyncResult result) {
            this.EndMoveToPositionSynchronized(result);
            return null;
        }

        /// <summary>
        /// Raises MoveToPositionSynchronizedCompleted with only the error, cancel flag and
        /// userState; a failed move reaches the handler through Error rather than as a thrown
        /// exception.
        /// </summary>
        private void OnMoveToPositionSynchronizedCompleted(object state) {
            if ((this.MoveToPositionSynchronizedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MoveToPositionSynchronizedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Delegates to the overload below with a null userState.
        /// </summary>
        public void MoveToPositionSynchronizedAsync(System.Guid clientId, ReferenceType objectReference, RobotAxis firstAxis, RobotAxis secondAxis, RobotPart robotPart, double position) {
            this.MoveToPositionSynchronizedAsync(clientId, objectReference, firstAxis, secondAxis, robotPart, position, null);
        }

        /// <summary>
        /// The three delegates are created lazily and cached in this operation's own fields.
        /// </summary>
        public void MoveToPositionSynchronizedAsync(System.Guid clientId, ReferenceType objectReference, RobotAxis firstAxis, RobotAxis secondAxis, RobotPart robotPart, double position, object userState) {
            if ((this.onBeginMoveToPositionSynchronizedDelegate == null)) {
                this.onBeginMoveToPositionSynchronizedDelegate = new BeginOperationDelegate(this.OnBeginMoveToPositionSynchronized);
            }
            if ((this.onEndMoveToPositionSynchronizedDelegate == null)) {
                this.onEndMoveToPositionSynchronizedDelegate = new EndOperationDelegate(this.OnEndMoveToPositionSynchronized);
            }
            if ((this.onMoveToPositionSynchronizedCompletedDelegate == null)) {
                this.onMoveToPositionSynchronizedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMoveToPositionSynchronizedCompleted);
            }
            // Boxes the six arguments in the order OnBeginMoveToPositionSynchronized unpacks them;
            // a new array is built for each call, so overlapping calls do not share argument
            // storage.
            base.InvokeAsync(this.onBeginMoveToPositionSynchronizedDelegate, new object[] {
                        clientId,
                        objectReference,
                        firstAxis,
                        secondAxis,
                        robotPart,
                        position}, this.onEndMoveToPositionSynchronizedDelegate, this.onMoveToPositionSynchronizedCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the single-axis move; waitForTermination is passed through unchanged, and this
        /// method blocks for as long as the channel call does.
        /// </summary>
        public void MoveToPosition(System.Guid clientId, ReferenceType objectReference, RobotAxis robotAxis, RobotPart robotPart, double position, bool waitForTermination) {
            base.Channel.MoveToPosition(clientId, objectReference, robotAxis, robotPart, position, waitForTermination);
        }
        
        /// <summary>
        /// Begin side of the single-axis move; pair it with EndMoveToPosition using the returned
        /// IAsyncResult.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMoveToPosition(System.Guid clientId, ReferenceType objectReference, RobotAxis robotAxis, RobotPart robotPart, double position, bool waitForTermination, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMoveToPosition(clientId, objectReference, robotAxis, robotPart, position, waitForTermination, callback, asyncState);
        }

        /// <summary>
        /// Completes the move begun by BeginMoveToPosition; any error from the call propagates from
        /// here.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void EndMoveToPosition(System.IAsyncResult result) {
            base.Channel.EndMoveToPosition(result);
        }

        /// <summary>
        /// Index order must match MoveToPositionAsync: clientId 0, objectReference 1, robotAxis 2,
        /// robotPart 3, position 4, waitForTermination 5. Position sits at index 4 here but at
        /// index 5 in the synchronized move, so the two unpackers are not interchangeable.
        /// </summary>
        private System.IAsyncResult OnBeginMoveToPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            ReferenceType objectReference = ((ReferenceType)(inValues[1]));
            RobotAxis robotAxis = ((RobotAxis)(inValues[2]));
            RobotPart robotPart = ((RobotPart)(inValues[3]));
            double position = ((double)(inValues[4]));
            bool waitForTermination = ((bool)(inValues[5]));
            return this.BeginMoveToPosition(clientId, objectReference, robotAxis, robotPart, position, waitForTermination, callback, asyncState);
        }

        /// <summary>
        /// Calls End to complete the move and bring up any error; returns null Results because the
        /// operation has no return value.
        /// </summary>
        private object[] OnEndMoveToPosition(System.IAsyncResult result) {
            this.EndMoveToPosition(result);
            return null;
        }

        /// <summary>
        /// Without a subscriber nothing is raised; with one, the handler gets the error, cancel
        /// flag and userState.
        /// </summary>
        private void OnMoveToPositionCompleted(object state) {
            if ((this.MoveToPositionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MoveToPositionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Same as the overload below with a null userState.
        /// </summary>
        public void MoveToPositionAsync(System.Guid clientId, ReferenceType objectReference, RobotAxis robotAxis, RobotPart robotPart, double position, bool waitForTermination) {
            this.MoveToPositionAsync(clientId, objectReference, robotAxis, robotPart, position, waitForTermination, null);
        }

        /// <summary>
        /// Same lazy creation of the three delegates as the other Async methods, kept in fields for
        /// this operation only.
        /// </summary>
        public void MoveToPositionAsync(System.Guid clientId, ReferenceType objectReference, RobotAxis robotAxis, RobotPart robotPart, double position, bool waitForTermination, object userState) {
            if ((this.onBeginMoveToPositionDelegate == null)) {
                this.onBeginMoveToPositionDelegate = new BeginOperationDelegate(this.OnBeginMoveToPosition);
            }
            if ((this.onEndMoveToPositionDelegate == null)) {
                this.onEndMoveToPositionDelegate = new EndOperationDelegate(this.OnEndMoveToPosition);
            }
            if ((this.onMoveToPositionCompletedDelegate == null)) {
                this.onMoveToPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMoveToPositionCompleted);
            }
            // Packs clientId, objectReference, robotAxis, robotPart, position, waitForTermination
            // in the order OnBeginMoveToPosition reads them.
            base.InvokeAsync(this.onBeginMoveToPositionDelegate, new object[] {
                        clientId,
                        objectReference,
                        robotAxis,
                        robotPart,
                        position,
                        waitForTermination}, this.onEndMoveToPositionDelegate, this.onMoveToPositionCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the tool move with a Vector target; unlike the axis moves there is no axis, part
        /// or waiting flag.
        /// </summary>
        public void MoveToolToPosition(System.Guid clientId, ReferenceType objectReference, Vector position) {
            base.Channel.MoveToolToPosition(clientId, objectReference, position);
        }
        
        /// <summary>
        /// Begin side of the tool move; its IAsyncResult goes to EndMoveToolToPosition.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMoveToolToPosition(System.Guid clientId, ReferenceType objectReference, Vector position, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMoveToolToPosition(clientId, objectReference, position, callback, asyncState);
        }

        /// <summary>
        /// Finishes the tool move; returns nothing, and an error from the call propagates here.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void EndMoveToolToPosition(System.IAsyncResult result) {
            base.Channel.EndMoveToolToPosition(result);
        }

        /// <summary>
        /// Unpacks clientId, objectReference and the Vector position from indices 0 to 2, as packed
        /// by MoveToolToPositionAsync.
        /// </summary>
        private System.IAsyncResult OnBeginMoveToolToPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            ReferenceType objectReference = ((ReferenceType)(inValues[1]));
            Vector position = ((Vector)(inValues[2]));
            return this.BeginMoveToolToPosition(clientId, objectReference, position, callback, asyncState);
        }

        /// <summary>
        /// Returns null because the tool move has no result; Results on the completion args stays
        /// null.
        /// </summary>
        private object[] OnEndMoveToolToPosition(System.IAsyncResult result) {
            this.EndMoveToolToPosition(result);
            return null;
        }

        /// <summary>
        /// Raises MoveToolToPositionCompleted with plain AsyncCompletedEventArgs, so handlers check
        /// Error to see whether the move failed.
        /// </summary>
        private void OnMoveToolToPositionCompleted(object state) {
            if ((this.MoveToolToPositionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MoveToolToPositionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void MoveToolToPositionAsync(System.Guid clientId, ReferenceType objectReference, Vector position) {
            this.MoveToolToPositionAsync(clientId, objectReference, position, null);
        }

        /// <summary>
        /// Caches the three delegates on first use, then hands InvokeAsync a fresh argument array
        /// for this call.
        /// </summary>
        public void MoveToolToPositionAsync(System.Guid clientId, ReferenceType objectReference, Vector position, object userState) {
            if ((this.onBeginMoveToolToPositionDelegate == null)) {
                this.onBeginMoveToolToPositionDelegate = new BeginOperationDelegate(this.OnBeginMoveToolToPosition);
            }
            if ((this.onEndMoveToolToPositionDelegate == null)) {
                this.onEndMoveToolToPositionDelegate = new EndOperationDelegate(this.OnEndMoveToolToPosition);
            }
            if ((this.onMoveToolToPositionCompletedDelegate == null)) {
                this.onMoveToolToPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMoveToolToPositionCompleted);
            }
            // Argument order clientId, objectReference, position must stay in step with
            // OnBeginMoveToolToPosition.
            base.InvokeAsync(this.onBeginMoveToolToPositionDelegate, new object[] {
                        clientId,
                        objectReference,
                        position}, this.onEndMoveToolToPositionDelegate, this.onMoveToolToPositionCompletedDelegate, userState);
        }

        /// <summary>
        /// Same three-argument shape as MoveToolToPosition but calls the head operation; because
        /// the signatures are identical, mixing up tool and head calls while editing would compile
        /// without complaint.
        /// </summary>
        public void MoveHeadToPosition(System.Guid clientId, ReferenceType objectReference, Vector position) {
            base.Channel.MoveHeadToPosition(clientId, objectReference, position);
        }
        
        /// <summary>
        /// Begin side of the head move; pair with EndMoveHeadToPosition.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMoveHeadToPosition(System.Guid clientId, ReferenceType objectReference, Vector position, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMoveHeadToPosition(clientId, objectReference, position, callback, asyncState);
        }

        /// <summary>
        /// Completes the head move and lets any error from it propagate.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void EndMoveHeadToPosition(System.IAsyncResult result) {
            base.Channel.EndMoveHeadToPosition(result);
        }

        /// <summary>
        /// Reads clientId, objectReference and position from indices 0 to 2, mirroring the array
        /// built in MoveHeadToPositionAsync.
        /// </summary>
        private System.IAsyncResult OnBeginMoveHeadToPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            ReferenceType objectReference = ((ReferenceType)(inValues[1]));
            Vector position = ((Vector)(inValues[2]));
            return this.BeginMoveHeadToPosition(clientId, objectReference, position, callback, asyncState);
        }

        /// <summary>
        /// No result for this operation, so null Results.
        /// </summary>
        private object[] OnEndMoveHeadToPosition(System.IAsyncResult result) {
            this.EndMoveHeadToPosition(result);
            return null;
        }

        /// <summary>
        /// Reports only error, cancellation and userState to MoveHeadToPositionCompleted
        /// subscribers.
        /// </summary>
        private void OnMoveHeadToPositionCompleted(object state) {
            if ((this.MoveHeadToPositionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MoveHeadToPositionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void MoveHeadToPositionAsync(System.Guid clientId, ReferenceType objectReference, Vector position) {
            this.MoveHeadToPositionAsync(clientId, objectReference, position, null);
        }

        /// <summary>
        /// Lazy, cached delegate creation as elsewhere; each call still builds its own argument
        /// array.
        /// </summary>
        public void MoveHeadToPositionAsync(System.Guid clientId, ReferenceType objectReference, Vector position, object userState) {
            if ((this.onBeginMoveHeadToPositionDelegate == null)) {
                this.onBeginMoveHeadToPositionDelegate = new BeginOperationDelegate(this.OnBeginMoveHeadToPosition);
            }
            if ((this.onEndMoveHeadToPositionDelegate == null)) {
                this.onEndMoveHeadToPositionDelegate = new EndOperationDelegate(this.OnEndMoveHeadToPosition);
            }
            if ((this.onMoveHeadToPositionCompletedDelegate == null)) {
                this.onMoveHeadToPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMoveHeadToPositionCompleted);
            }
            // Packs the arguments in the order OnBeginMoveHeadToPosition unpacks them.
            base.InvokeAsync(this.onBeginMoveHeadToPositionDelegate, new object[] {
                        clientId,
                        objectReference,
                        position}, this.onEndMoveHeadToPositionDelegate, this.onMoveHeadToPositionCompletedDelegate, userState);
        }

        /// <summary>
        /// Reads one axis value for the given reference and robot part and returns it as the double
        /// the channel yields; unlike the moves, no clientId is sent.
        /// </summary>
        public double GetPosition(ReferenceType reference, RobotAxis robotAxis, RobotPart robotPart) {
            return base.Channel.GetPosition(reference, robotAxis, robotPart);
        }
        
        /// <summary>
        /// Begin side of the position read; EndGetPosition returns the double.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPosition(ReferenceType reference, RobotAxis robotAxis, RobotPart robotPart, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPosition(reference, robotAxis, robotPart, callback, asyncState);
        }

        /// <summary>
        /// Returns the position read begun by BeginGetPosition; an error from the call is thrown
        /// here instead of a value being returned.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public double EndGetPosition(System.IAsyncResult result) {
            return base.Channel.EndGetPosition(result);
        }

        /// <summary>
        /// Unpacks reference, robotAxis and robotPart from indices 0 to 2; there is no clientId at
        /// index 0 here, unlike the move operations.
        /// </summary>
        private System.IAsyncResult OnBeginGetPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            RobotAxis robotAxis = ((RobotAxis)(inValues[1]));
            RobotPart robotPart = ((RobotPart)(inValues[2]));
            return this.BeginGetPosition(reference, robotAxis, robotPart, callback, asyncState);
        }

        /// <summary>
        /// Boxes the double result into a one-element Results array, which
        /// GetPositionCompletedEventArgs receives.
        /// </summary>
        private object[] OnEndGetPosition(System.IAsyncResult result) {
            double retVal = this.EndGetPosition(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Passes Results along with the error state, so a handler gets the position through the
        /// typed args when the call succeeded.
        /// </summary>
        private void OnGetPositionCompleted(object state) {
            if ((this.GetPositionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPositionCompleted(this, new GetPositionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetPositionAsync(ReferenceType reference, RobotAxis robotAxis, RobotPart robotPart) {
            this.GetPositionAsync(reference, robotAxis, robotPart, null);
        }

        /// <summary>
        /// Delegates are created on first use and reused for every later GetPositionAsync call on
        /// this client.
        /// </summary>
        public void GetPositionAsync(ReferenceType reference, RobotAxis robotAxis, RobotPart robotPart, object userState) {
            if ((this.onBeginGetPositionDelegate == null)) {
                this.onBeginGetPositionDelegate = new BeginOperationDelegate(this.OnBeginGetPosition);
            }
            if ((this.onEndGetPositionDelegate == null)) {
                this.onEndGetPositionDelegate = new EndOperationDelegate(this.OnEndGetPosition);
            }
            if ((this.onGetPositionCompletedDelegate == null)) {
                this.onGetPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPositionCompleted);
            }
            // Argument order reference, robotAxis, robotPart must match OnBeginGetPosition.
            base.InvokeAsync(this.onBeginGetPositionDelegate, new object[] {
                        reference,
                        robotAxis,
                        robotPart}, this.onEndGetPositionDelegate, this.onGetPositionCompletedDelegate, userState);
        }

        /// <summary>
        /// Returns the tool position as a Vector for the given reference; GetHeadPosition below has
        /// the same signature and calls the head operation instead.
        /// </summary>
        public Vector GetToolPosition(ReferenceType reference) {
            return base.Channel.GetToolPosition(reference);
        }
        
        /// <summary>
        /// Begin side of the tool-position read; EndGetToolPosition returns the Vector.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetToolPosition(ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetToolPosition(reference, callback, asyncState);
        }

        /// <summary>
        /// Returns the Vector from the call begun by BeginGetToolPosition, or throws the call's
        /// error.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Vector EndGetToolPosition(System.IAsyncResult result) {
            return base.Channel.EndGetToolPosition(result);
        }

        /// <summary>
        /// Single-argument unpacking: index 0 holds the reference boxed by GetToolPositionAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetToolPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            return this.BeginGetToolPosition(reference, callback, asyncState);
        }

        /// <summary>
        /// Wraps the Vector in a one-element Results array for GetToolPositionCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetToolPosition(System.IAsyncResult result) {
            Vector retVal = this.EndGetToolPosition(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Builds typed event args from Results and the error state only when a handler is
        /// attached.
        /// </summary>
        private void OnGetToolPositionCompleted(object state) {
            if ((this.GetToolPositionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetToolPositionCompleted(this, new GetToolPositionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetToolPositionAsync(ReferenceType reference) {
            this.GetToolPositionAsync(reference, null);
        }

        /// <summary>
        /// Lazy delegate setup, then InvokeAsync with the reference as the only argument.
        /// </summary>
        public void GetToolPositionAsync(ReferenceType reference, object userState) {
            if ((this.onBeginGetToolPositionDelegate == null)) {
                this.onBeginGetToolPositionDelegate = new BeginOperationDelegate(this.OnBeginGetToolPosition);
            }
            if ((this.onEndGetToolPositionDelegate == null)) {
                this.onEndGetToolPositionDelegate = new EndOperationDelegate(this.OnEndGetToolPosition);
            }
            if ((this.onGetToolPositionCompletedDelegate == null)) {
                this.onGetToolPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetToolPositionCompleted);
            }
            base.InvokeAsync(this.onBeginGetToolPositionDelegate, new object[] {
                        reference}, this.onEndGetToolPositionDelegate, this.onGetToolPositionCompletedDelegate, userState);
        }

        /// <summary>
        /// Returns the head position as a Vector for the given reference, straight from the
        /// channel.
        /// </summary>
        public Vector GetHeadPosition(ReferenceType reference) {
            return base.Channel.GetHeadPosition(reference);
        }
        
        /// <summary>
        /// Begin side of the head-position read; pair with EndGetHeadPosition.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetHeadPosition(ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHeadPosition(reference, callback, asyncState);
        }

        /// <summary>
        /// Returns the Vector from the head-position call or throws its error.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Vector EndGetHeadPosition(System.IAsyncResult result) {
            return base.Channel.EndGetHeadPosition(result);
        }

        /// <summary>
        /// Reads the reference back from index 0, where GetHeadPositionAsync put it.
        /// </summary>
        private System.IAsyncResult OnBeginGetHeadPosition(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            return this.BeginGetHeadPosition(reference, callback, asyncState);
        }

        /// <summary>
        /// One-element Results array holding the Vector, passed on to
        /// GetHeadPositionCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetHeadPosition(System.IAsyncResult result) {
            Vector retVal = this.EndGetHeadPosition(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetHeadPositionCompleted with the results and error state when subscribed;
        /// otherwise does nothing.
        /// </summary>
        private void OnGetHeadPositionCompleted(object state) {
            if ((this.GetHeadPositionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetHeadPositionCompleted(this, new GetHeadPositionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetHeadPositionAsync(ReferenceType reference) {
            this.GetHeadPositionAsync(reference, null);
        }

        /// <summary>
        /// Delegates are cached on first use, as in every Async method here.
        /// </summary>
        public void GetHeadPositionAsync(ReferenceType reference, object userState) {
            if ((this.onBeginGetHeadPositionDelegate == null)) {
                this.onBeginGetHeadPositionDelegate = new BeginOperationDelegate(this.OnBeginGetHeadPosition);
            }
            if ((this.onEndGetHeadPositionDelegate == null)) {
                this.onEndGetHeadPositionDelegate = new EndOperationDelegate(this.OnEndGetHeadPosition);
            }
            if ((this.onGetHeadPositionCompletedDelegate == null)) {
                this.onGetHeadPositionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHeadPositionCompleted);
            }
            base.InvokeAsync(this.onBeginGetHeadPositionDelegate, new object[] {
                        reference}, this.onEndGetHeadPositionDelegate, this.onGetHeadPositionCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards DisableTeaching for objectReference on behalf of clientId; returns nothing, so
        /// only an exception signals failure.
        /// </summary>
        public void DisableTeaching(System.Guid clientId, ReferenceType objectReference) {
            base.Channel.DisableTeaching(clientId, objectReference);
        }
        
        /// <summary>
        /// Begin side of DisableTeaching; the IAsyncResult goes to EndDisableTeaching.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDisableTeaching(System.Guid clientId, ReferenceType objectReference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDisableTeaching(clientId, objectReference, callback, asyncState);
        }

        /// <summary>
        /// Completes DisableTeaching and lets any error from it propagate.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void EndDisableTeaching(System.IAsyncResult result) {
            base.Channel.EndDisableTeaching(result);
        }

        /// <summary>
        /// Unpacks clientId at index 0 and objectReference at index 1, matching
        /// DisableTeachingAsync.
        /// </summary>
        private System.IAsyncResult OnBeginDisableTeaching(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            ReferenceType objectReference = ((ReferenceType)(inValues[1]));
            return this.BeginDisableTeaching(clientId, objectReference, callback, asyncState);
        }

        /// <summary>
        /// No result, so null Results and plain AsyncCompletedEventArgs in the completion callback.
        /// </summary>
        private object[] OnEndDisableTeaching(System.IAsyncResult result) {
            this.EndDisableTeaching(result);
            return null;
        }

        /// <summary>
        /// Handlers learn of a failed DisableTeaching only through Error, since nothing is thrown
        /// on this path.
        /// </summary>
        private void OnDisableTeachingCompleted(object state) {
            if ((this.DisableTeachingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DisableTeachingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DisableTeachingAsync(System.Guid clientId, ReferenceType objectReference) {
            this.DisableTeachingAsync(clientId, objectReference, null);
        }

        /// <summary>
        /// Lazy delegate creation and caching, then an InvokeAsync call carrying clientId and
        /// objectReference.
        /// </summary>
        public void DisableTeachingAsync(System.Guid clientId, ReferenceType objectReference, object userState) {
            if ((this.onBeginDisableTeachingDelegate == null)) {
                this.onBeginDisableTeachingDelegate = new BeginOperationDelegate(this.OnBeginDisableTeaching);
            }
            if ((this.onEndDisableTeachingDelegate == null)) {
                this.onEndDisableTeachingDelegate = new EndOperationDelegate(this.OnEndDisableTeaching);
            }
            if ((this.onDisableTeachingCompletedDelegate == null)) {
                this.onDisableTeachingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDisableTeachingCompleted);
            }
            // Order clientId, objectReference must match OnBeginDisableTeaching.
            base.InvokeAsync(this.onBeginDisableTeachingDelegate, new object[] {
                        clientId,
                        objectReference}, this.onEndDisableTeachingDelegate, this.onDisableTeachingCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards EnableTeaching with mode placed between clientId and objectReference, an
        /// argument order that differs from DisableTeaching; keep it in mind when building calls.
        /// </summary>
        public void EnableTeaching(System.Guid clientId, TeachingMode mode, ReferenceType objectReference) {
            base.Channel.EnableTeaching(clientId, mode, objectReference);
        }
        
        /// <summary>
        /// Begin side of EnableTeaching, with the same argument order as the synchronous call; pair
        /// with EndEnableTeaching.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnableTeaching(System.Guid clientId, TeachingMode mode, ReferenceType objectReference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEnableTeaching(clientId, mode, objectReference, callback, asyncState);
        }

        /// <summary>
        /// Completes EnableTeaching; returns nothing, and any error from the call is thrown here.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void EndEnableTeaching(System.IAsyncResult result) {
            base.Channel.EndEnableTeaching(result);
        }
    }
}
