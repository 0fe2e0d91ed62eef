/*
 * Exposes the operations of a SOAP machine web service contract on a WCF ClientBase proxy, each in
 * up to three forms: a blocking call, a Begin/End pair built on IAsyncResult, and an event-based
 * XxxAsync method with a matching Completed event. The event-based path starts in XxxAsync, which
 * packs the arguments into an object[] and hands them to ClientBase.InvokeAsync. From there
 * OnBeginXxx unpacks them and starts BeginXxx on the channel, OnEndXxx calls EndXxx and wraps any
 * result in an object[], and OnXxxCompleted turns the base class's completion state into typed
 * event args and raises the event. The activity operations go through request and response message
 * types reached via explicit interface members, while the lock, keep-alive and session operations
 * pass loose parameters straight to base.Channel. For each operation, the three delegates given to
 * InvokeAsync live in fields that are created on first use and shared by later calls.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
	using System;

	internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap
	{
		
        /// <summary>
        /// Builds the GetActivityDescription request message from the two loose arguments and
        /// starts the call through the message-typed interface member, so callers never handle the
        /// message type. The IAsyncResult it returns must later be passed to
        /// EndGetActivityDescrtiption to obtain the result or the exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetActivityDescrtiption(string activityName, bool includeUnavailable, System.AsyncCallback callback, object asyncState)
        {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescription inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescription();
            inValue.activityName = activityName;
            inValue.includeUnavailable = includeUnavailable;
            // The interface cast is required because the message-typed
            // BeginGetActivityDescrtiption is an explicit interface implementation, and a plain
            // this reference cannot reach it.
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetActivityDescrtiption(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit member that completes the channel call and returns the whole response message.
        /// Keeping it explicit lets the public overload with the same parameter list return only
        /// the unwrapped payload.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescription1 Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetActivityDescrtiption(System.IAsyncResult result)
        {
            return base.Channel.EndGetActivityDescrtiption(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActivityDescriptionType EndGetActivityDescrtiption(System.IAsyncResult result)
        {
            // Without the interface cast, this call would bind to this same public method and
            // recurse without end. The cast selects the explicit member, which returns the
            // response message.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetActivityDescription1 retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetActivityDescrtiption(result);
            // Unwraps the payload from the response message. If the call failed, the End call
            // above throws and this line is never reached.
            return retVal.GetActivityDescriptionResult;
        }

		/// <summary>
		/// Adapter passed to ClientBase.InvokeAsync. It receives the object[] built in
		/// GetActivityDescrtiptionAsync and must read the entries in the order they were packed:
		/// the name at index 0 and the flag at index 1.
		/// </summary>
		private System.IAsyncResult OnBeginGetActivityDescrtiption(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			string activityName = ((string)(inValues[0]));
			// This unboxing cast throws InvalidCastException if index 1 holds anything other than
			// a boxed bool, so the packing order in GetActivityDescrtiptionAsync must not change.
			bool includeUnavailable = ((bool)(inValues[1]));
			return this.BeginGetActivityDescrtiption(activityName, includeUnavailable, callback, asyncState);
		}
		
		/// <summary>
		/// The base class calls this once the operation finishes. The single result goes into a
		/// one-element array because InvokeAsync carries results as object[], and the completed
		/// event args later read it back from that array.
		/// </summary>
		private object[] OnEndGetActivityDescrtiption(System.IAsyncResult result)
		{
			ActivityDescriptionType retVal = this.EndGetActivityDescrtiption(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Runs through the SendOrPostCallback that InvokeAsync posts to the synchronization
		/// context captured when the call started. Handlers therefore run on that context rather
		/// than on the I/O thread that finished the call.
		/// </summary>
		private void OnGetActivityDescrtiptionCompleted(object state)
		{
			// If nothing is subscribed, the result, or any error, is dropped without notice.
			if ((this.GetActivityDescrtiptionCompleted != null))
			{
				// The state is the InvokeAsyncCompletedEventArgs built by the base class. It
				// carries Results from OnEndGetActivityDescrtiption, or Error when either Begin or
				// End threw.
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				// Copies the results, error, cancellation flag and the caller's userState into the
				// operation-specific args type, so a handler can match each callback to its
				// request through UserState.
				this.GetActivityDescrtiptionCompleted(this, new GetActivityDescrtiptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        /// <summary>
        /// Convenience overload that passes a null userState. Handlers then cannot tell overlapping
        /// calls apart by UserState.
        /// </summary>
        public void GetActivityDescrtiptionAsync(string activityName, bool includeUnavailable)
		{
			this.GetActivityDescrtiptionAsync(activityName, includeUnavailable, null);
		}
		
		/// <summary>
		/// Event-based entry point that returns at once. The outcome arrives only through
		/// GetActivityDescrtiptionCompleted, including any exception, which is delivered as Error
		/// rather than thrown here.
		/// </summary>
		public void GetActivityDescrtiptionAsync(string activityName, bool includeUnavailable, object userState)
		{
			// The three delegates are created on the first call and stored in fields, so later
			// calls reuse the same instances instead of allocating new ones.
			if ((this.onBeginGetActivityDescrtiptionDelegate == null))
			{
				this.onBeginGetActivityDescrtiptionDelegate = new BeginOperationDelegate(this.OnBeginGetActivityDescrtiption);
			}
			if ((this.onEndGetActivityDescrtiptionDelegate == null))
			{
				this.onEndGetActivityDescrtiptionDelegate = new EndOperationDelegate(this.OnEndGetActivityDescrtiption);
			}
			if ((this.onGetActivityDescrtiptionCompletedDelegate == null))
			{
				this.onGetActivityDescrtiptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityDescrtiptionCompleted);
			}
			// For example, GetActivityDescrtiptionAsync("x", true, s) packs {"x", true}.
			// InvokeAsync passes that array to OnBeginGetActivityDescrtiption and later passes the
			// IAsyncResult to OnEndGetActivityDescrtiption. It then posts
			// OnGetActivityDescrtiptionCompleted with Results holding one ActivityDescriptionType
			// and UserState s.
			base.InvokeAsync(this.onBeginGetActivityDescrtiptionDelegate, new object[] {
						activityName,
						includeUnavailable}, this.onEndGetActivityDescrtiptionDelegate, this.onGetActivityDescrtiptionCompletedDelegate, userState);
		}
        
        /// <summary>
        /// Explicit member for the message-shaped GetUtilityActivities operation. It forwards the
        /// request object to the channel and returns the response message unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.GetUtilityActivities(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesRequest request)
        {
            return base.Channel.GetUtilityActivities(request);
        }
        
        /// <summary>
        /// Synchronous call that wraps descriptionName into a request message, blocks until the
        /// channel returns, and then returns the array payload. Faults and transport errors surface
        /// as exceptions from the channel call.
        /// </summary>
        public ActivityDescriptionType[] GetUtilityActivities(string descriptionName)
        {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesRequest();
            inValue.descriptionName = descriptionName;
            // The cast reaches the explicit message-typed overload rather than this string
            // overload.
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).GetUtilityActivities(inValue);
            // Returns the array exactly as the channel deserialized it. This method adds no null
            // or empty check.
            return retVal.GetUtilityActivitiesResult;
        }
        
        /// <summary>
        /// Explicit message-typed Begin that hands the request straight to the channel together
        /// with the caller's callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginGetUtilityActivities(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetUtilityActivities(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string into a request message and starts the call. The caller keeps the
        /// returned IAsyncResult and must pass it to EndGetUtilityActivities to obtain the array or
        /// the exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUtilityActivities(string descriptionName, System.AsyncCallback callback, object asyncState)
        {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesRequest inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesRequest();
            inValue.descriptionName = descriptionName;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginGetUtilityActivities(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit message-typed End that returns the full response message from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesResponse Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndGetUtilityActivities(System.IAsyncResult result)
        {
            return base.Channel.EndGetUtilityActivities(result);
        }
        
        /// <summary>
        /// Unwrapping End. As with the activity description call, the cast on the next line keeps
        /// this method from calling itself.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActivityDescriptionType[] EndGetUtilityActivities(System.IAsyncResult result)
        {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.GetUtilityActivitiesResponse retVal = ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndGetUtilityActivities(result);
            return retVal.GetUtilityActivitiesResult;
        }

		/// <summary>
		/// Unpacks the one-element array built in GetUtilityActivitiesAsync. Index 0 must hold the
		/// description name as a string.
		/// </summary>
		private System.IAsyncResult OnBeginGetUtilityActivities(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			string descriptionName = ((string)(inValues[0]));
			return this.BeginGetUtilityActivities(descriptionName, callback, asyncState);
		}
		
		/// <summary>
		/// Stores the array result as the single entry of Results, which is where
		/// GetUtilityActivitiesCompletedEventArgs reads it from.
		/// </summary>
		private object[] OnEndGetUtilityActivities(System.IAsyncResult result)
		{
			ActivityDescriptionType[] retVal = this.EndGetUtilityActivities(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises GetUtilityActivitiesCompleted on the captured context. Without a subscriber, the
		/// outcome is discarded.
		/// </summary>
		private void OnGetUtilityActivitiesCompleted(object state)
		{
			if ((this.GetUtilityActivitiesCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.GetUtilityActivitiesCompleted(this, new GetUtilityActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        public void GetUtilityActivitiesAsync(string descriptionName)
		{
			this.GetUtilityActivitiesAsync(descriptionName, null);
		}
		
		/// <summary>
		/// Same lazy delegate setup as the other Async methods. The single-argument array must
		/// match what OnBeginGetUtilityActivities reads at index 0.
		/// </summary>
		public void GetUtilityActivitiesAsync(string descriptionName, object userState)
		{
			if ((this.onBeginGetUtilityActivitiesDelegate == null))
			{
				this.onBeginGetUtilityActivitiesDelegate = new BeginOperationDelegate(this.OnBeginGetUtilityActivities);
			}
			if ((this.onEndGetUtilityActivitiesDelegate == null))
			{
				this.onEndGetUtilityActivitiesDelegate = new EndOperationDelegate(this.OnEndGetUtilityActivities);
			}
			if ((this.onGetUtilityActivitiesCompletedDelegate == null))
			{
				this.onGetUtilityActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUtilityActivitiesCompleted);
			}
			base.InvokeAsync(this.onBeginGetUtilityActivitiesDelegate, new object[] {
						descriptionName}, this.onEndGetUtilityActivitiesDelegate, this.onGetUtilityActivitiesCompletedDelegate, userState);
		}
		
        /// <summary>
        /// Unlike the activity operations, the lock and session operations pass loose parameters
        /// straight to the channel, with no request or response message types in between. This
        /// method returns the service's bool unchanged.
        /// </summary>
        public bool LockResource(System.Guid clientId, RobotResources resource)
        {
            return base.Channel.LockResource(clientId, resource);
        }
        
        /// <summary>
        /// Begin/End pair for LockResource. The result, or any fault, comes from EndLockResource.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLockResource(System.Guid clientId, RobotResources resource, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginLockResource(clientId, resource, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndLockResource(System.IAsyncResult result)
        {
            return base.Channel.EndLockResource(result);
        }

		/// <summary>
		/// Index 0 must be a boxed Guid and index 1 a boxed RobotResources value, matching the
		/// order packed in LockResourceAsync. Swapping them would throw InvalidCastException on
		/// these unboxing casts.
		/// </summary>
		private System.IAsyncResult OnBeginLockResource(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			RobotResources resource = ((RobotResources)(inValues[1]));
			return this.BeginLockResource(clientId, resource, callback, asyncState);
		}
		
		/// <summary>
		/// Boxes the bool result into a one-element Results array for
		/// LockResourceCompletedEventArgs.
		/// </summary>
		private object[] OnEndLockResource(System.IAsyncResult result)
		{
			bool retVal = this.EndLockResource(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises LockResourceCompleted with the boxed bool in Results. Handlers should check Error
		/// first, because Results is not filled when the call failed.
		/// </summary>
		private void OnLockResourceCompleted(object state)
		{
			if ((this.LockResourceCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.LockResourceCompleted(this, new LockResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        public void LockResourceAsync(System.Guid clientId, RobotResources resource)
		{
			this.LockResourceAsync(clientId, resource, null);
		}
		
		/// <summary>
		/// Starts LockResource without blocking, reusing the delegates stored in fields after the
		/// first call.
		/// </summary>
		public void LockResourceAsync(System.Guid clientId, RobotResources resource, object userState)
		{
			if ((this.onBeginLockResourceDelegate == null))
			{
				this.onBeginLockResourceDelegate = new BeginOperationDelegate(this.OnBeginLockResource);
			}
			if ((this.onEndLockResourceDelegate == null))
			{
				this.onEndLockResourceDelegate = new EndOperationDelegate(this.OnEndLockResource);
			}
			if ((this.onLockResourceCompletedDelegate == null))
			{
				this.onLockResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLockResourceCompleted);
			}
			// For example, LockResourceAsync(id, r, s) packs {id, r}. OnBeginLockResource unboxes
			// them in that order, and the handler later receives the service's bool with UserState
			// s.
			base.InvokeAsync(this.onBeginLockResourceDelegate, new object[] {
						clientId,
						resource}, this.onEndLockResourceDelegate, this.onLockResourceCompletedDelegate, userState);
		}
		
        /// <summary>
        /// UnlockResource follows the same shape as LockResource: a synchronous pass-through, a
        /// Begin/End pair, and the event-based pattern with its own lazily created delegates.
        /// </summary>
        public bool UnlockResource(System.Guid clientId, RobotResources resource)
        {
            return base.Channel.UnlockResource(clientId, resource);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUnlockResource(System.Guid clientId, RobotResources resource, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUnlockResource(clientId, resource, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndUnlockResource(System.IAsyncResult result)
        {
            return base.Channel.EndUnlockResource(result);
        }

		/// <summary>
		/// Reads the Guid at index 0 and the RobotResources value at index 1, in the order
		/// UnlockResourceAsync packed them.
		/// </summary>
		private System.IAsyncResult OnBeginUnlockResource(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			RobotResources resource = ((RobotResources)(inValues[1]));
			return this.BeginUnlockResource(clientId, resource, callback, asyncState);
		}
		
		/// <summary>
		/// Boxes the bool result as the only entry of Results.
		/// </summary>
		private object[] OnEndUnlockResource(System.IAsyncResult result)
		{
			bool retVal = this.EndUnlockResource(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises UnlockResourceCompleted only when someone is subscribed. Otherwise the result and
		/// any error are dropped.
		/// </summary>
		private void OnUnlockResourceCompleted(object state)
		{
			if ((this.UnlockResourceCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.UnlockResourceCompleted(this, new UnlockResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        public void UnlockResourceAsync(System.Guid clientId, RobotResources resource)
		{
			this.UnlockResourceAsync(clientId, resource, null);
		}
		
		/// <summary>
		/// Packs clientId then resource. This order is the contract with OnBeginUnlockResource.
		/// </summary>
		public void UnlockResourceAsync(System.Guid clientId, RobotResources resource, object userState)
		{
			if ((this.onBeginUnlockResourceDelegate == null))
			{
				this.onBeginUnlockResourceDelegate = new BeginOperationDelegate(this.OnBeginUnlockResource);
			}
			if ((this.onEndUnlockResourceDelegate == null))
			{
				this.onEndUnlockResourceDelegate = new EndOperationDelegate(this.OnEndUnlockResource);
			}
			if ((this.onUnlockResourceCompletedDelegate == null))
			{
				this.onUnlockResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUnlockResourceCompleted);
			}
			base.InvokeAsync(this.onBeginUnlockResourceDelegate, new object[] {
						clientId,
						resource}, this.onEndUnlockResourceDelegate, this.onUnlockResourceCompletedDelegate, userState);
		}
		
        /// <summary>
        /// CanLockResource takes the same parameters as LockResource and returns the channel's bool
        /// as received.
        /// </summary>
        public bool CanLockResource(System.Guid clientId, RobotResources resource)
        {
            return base.Channel.CanLockResource(clientId, resource);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCanLockResource(System.Guid clientId, RobotResources resource, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCanLockResource(clientId, resource, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCanLockResource(System.IAsyncResult result)
        {
            return base.Channel.EndCanLockResource(result);
        }

		/// <summary>
		/// Unpacks the Guid at index 0 and the RobotResources value at index 1, matching
		/// CanLockResourceAsync.
		/// </summary>
		private System.IAsyncResult OnBeginCanLockResource(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			RobotResources resource = ((RobotResources)(inValues[1]));
			return this.BeginCanLockResource(clientId, resource, callback, asyncState);
		}
		
		private object[] OnEndCanLockResource(System.IAsyncResult result)
		{
			bool retVal = this.EndCanLockResource(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Delivers the boxed bool through CanLockResourceCompletedEventArgs, together with the
		/// error, cancellation flag and userState.
		/// </summary>
		private void OnCanLockResourceCompleted(object state)
		{
			if ((this.CanLockResourceCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.CanLockResourceCompleted(this, new CanLockResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        public void CanLockResourceAsync(System.Guid clientId, RobotResources resource)
		{
			this.CanLockResourceAsync(clientId, resource, null);
		}
		
		/// <summary>
		/// Creates this operation's three delegates once and then queues the call through
		/// InvokeAsync.
		/// </summary>
		public void CanLockResourceAsync(System.Guid clientId, RobotResources resource, object userState)
		{
			if ((this.onBeginCanLockResourceDelegate == null))
			{
				this.onBeginCanLockResourceDelegate = new BeginOperationDelegate(this.OnBeginCanLockResource);
			}
			if ((this.onEndCanLockResourceDelegate == null))
			{
				this.onEndCanLockResourceDelegate = new EndOperationDelegate(this.OnEndCanLockResource);
			}
			if ((this.onCanLockResourceCompletedDelegate == null))
			{
				this.onCanLockResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCanLockResourceCompleted);
			}
			base.InvokeAsync(this.onBeginCanLockResourceDelegate, new object[] {
						clientId,
						resource}, this.onEndCanLockResourceDelegate, this.onCanLockResourceCompletedDelegate, userState);
		}
		
        /// <summary>
        /// KeepAlive takes only the client Guid and returns the channel's bool without interpreting
        /// it.
        /// </summary>
        public bool KeepAlive(System.Guid clientId)
        {
            return base.Channel.KeepAlive(clientId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginKeepAlive(System.Guid clientId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginKeepAlive(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndKeepAlive(System.IAsyncResult result)
        {
            return base.Channel.EndKeepAlive(result);
        }

		/// <summary>
		/// Unpacks the single Guid that KeepAliveAsync placed at index 0.
		/// </summary>
		private System.IAsyncResult OnBeginKeepAlive(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			return this.BeginKeepAlive(clientId, callback, asyncState);
		}
		
		private object[] OnEndKeepAlive(System.IAsyncResult result)
		{
			bool retVal = this.EndKeepAlive(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises KeepAliveCompleted. Since the outcome reaches the caller only through this event,
		/// an unsubscribed caller never learns whether the call failed.
		/// </summary>
		private void OnKeepAliveCompleted(object state)
		{
			if ((this.KeepAliveCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.KeepAliveCompleted(this, new KeepAliveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        public void KeepAliveAsync(System.Guid clientId)
		{
			this.KeepAliveAsync(clientId, null);
		}
		
		/// <summary>
		/// Event-based KeepAlive. Each call queues a separate operation through InvokeAsync while
		/// reusing the same delegate instances.
		/// </summary>
		public void KeepAliveAsync(System.Guid clientId, object userState)
		{
			if ((this.onBeginKeepAliveDelegate == null))
			{
				this.onBeginKeepAliveDelegate = new BeginOperationDelegate(this.OnBeginKeepAlive);
			}
			if ((this.onEndKeepAliveDelegate == null))
			{
				this.onEndKeepAliveDelegate = new EndOperationDelegate(this.OnEndKeepAlive);
			}
			if ((this.onKeepAliveCompletedDelegate == null))
			{
				this.onKeepAliveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnKeepAliveCompleted);
			}
			base.InvokeAsync(this.onBeginKeepAliveDelegate, new object[] {
						clientId}, this.onEndKeepAliveDelegate, this.onKeepAliveCompletedDelegate, userState);
		}
		
        /// <summary>
        /// Returns the string sent by the service without interpreting it. Any failure arrives as
        /// an exception from the channel call.
        /// </summary>
        public string CanOpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role)
        {
            return base.Channel.CanOpenClientSession(clientId, clientAuthenticationToken, role);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCanOpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCanOpenClientSession(clientId, clientAuthenticationToken, role, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndCanOpenClientSession(System.IAsyncResult result)
        {
            return base.Channel.EndCanOpenClientSession(result);
        }

		/// <summary>
		/// Expects three entries: a Guid at 0, a Guid at 1 and a string at 2. Because both Guids
		/// have the same type, swapping them in CanOpenClientSessionAsync would not throw, but it
		/// would silently send each value as the other parameter.
		/// </summary>
		private System.IAsyncResult OnBeginCanOpenClientSession(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			System.Guid clientAuthenticationToken = ((System.Guid)(inValues[1]));
			string role = ((string)(inValues[2]));
			return this.BeginCanOpenClientSession(clientId, clientAuthenticationToken, role, callback, asyncState);
		}
		
		/// <summary>
		/// Wraps the string result as the single entry of Results.
		/// </summary>
		private object[] OnEndCanOpenClientSession(System.IAsyncResult result)
		{
			string retVal = this.EndCanOpenClientSession(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises CanOpenClientSessionCompleted on the captured context, passing along the error,
		/// cancellation flag and userState.
		/// </summary>
		private void OnCanOpenClientSessionCompleted(object state)
		{
			if ((this.CanOpenClientSessionCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.CanOpenClientSessionCompleted(this, new CanOpenClientSessionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        public void CanOpenClientSessionAsync(System.Guid clientId, System.Guid clientAuthenticationToken, string role)
		{
			this.CanOpenClientSessionAsync(clientId, clientAuthenticationToken, role, null);
		}
		
		/// <summary>
		/// Creates the delegates once, then packs clientId, clientAuthenticationToken and role in
		/// the exact order that OnBeginCanOpenClientSession reads them.
		/// </summary>
		public void CanOpenClientSessionAsync(System.Guid clientId, System.Guid clientAuthenticationToken, string role, object userState)
		{
			if ((this.onBeginCanOpenClientSessionDelegate == null))
			{
				this.onBeginCanOpenClientSessionDelegate = new BeginOperationDelegate(this.OnBeginCanOpenClientSession);
			}
			if ((this.onEndCanOpenClientSessionDelegate == null))
			{
				this.onEndCanOpenClientSessionDelegate = new EndOperationDelegate(this.OnEndCanOpenClientSession);
			}
			if ((this.onCanOpenClientSessionCompletedDelegate == null))
			{
				this.onCanOpenClientSessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCanOpenClientSessionCompleted);
			}
			base.InvokeAsync(this.onBeginCanOpenClientSessionDelegate, new object[] {
						clientId,
						clientAuthenticationToken,
						role}, this.onEndCanOpenClientSessionDelegate, this.onCanOpenClientSessionCompletedDelegate, userState);
		}
		
        /// <summary>
        /// Returns the Guid produced by the service. Like the other pass-through calls, it blocks
        /// until the channel responds or throws.
        /// </summary>
        public System.Guid OpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role, string description)
        {
            return base.Channel.OpenClientSession(clientId, clientAuthenticationToken, role, description);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginOpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role, string description, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginOpenClientSession(clientId, clientAuthenticationToken, role, description, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Guid EndOpenClientSession(System.IAsyncResult result)
        {
            return base.Channel.EndOpenClientSession(result);
        }

		/// <summary>
		/// Expects four entries: two Guids followed by two strings. As with CanOpenClientSession,
		/// swapping entries of the same type would go unnoticed and misroute the values.
		/// </summary>
		private System.IAsyncResult OnBeginOpenClientSession(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			System.Guid clientAuthenticationToken = ((System.Guid)(inValues[1]));
			string role = ((string)(inValues[2]));
			string description = ((string)(inValues[3]));
			return this.BeginOpenClientSession(clientId, clientAuthenticationToken, role, description, callback, asyncState);
		}
		
		/// <summary>
		/// Boxes the Guid result into Results for OpenClientSessionCompletedEventArgs.
		/// </summary>
		private object[] OnEndOpenClientSession(System.IAsyncResult result)
		{
			System.Guid retVal = this.EndOpenClientSession(result);
			return new object[] {
					retVal};
		}
		
		/// <summary>
		/// Raises OpenClientSessionCompleted. Handlers should check Error before reading the Guid.
		/// </summary>
		private void OnOpenClientSessionCompleted(object state)
		{
			if ((this.OpenClientSessionCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.OpenClientSessionCompleted(this, new OpenClientSessionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

        public void OpenClientSessionAsync(System.Guid clientId, System.Guid clientAuthenticationToken, string role, string description)
		{
			this.OpenClientSessionAsync(clientId, clientAuthenticationToken, role, description, null);
		}
		
		/// <summary>
		/// Packs the four arguments in parameter order and starts the call through InvokeAsync.
		/// </summary>
		public void OpenClientSessionAsync(System.Guid clientId, System.Guid clientAuthenticationToken, string role, string description, object userState)
		{
			if ((this.onBeginOpenClientSessionDelegate == null))
			{
				this.onBeginOpenClientSessionDelegate = new BeginOperationDelegate(this.OnBeginOpenClientSession);
			}
			if ((this.onEndOpenClientSessionDelegate == null))
			{
				this.onEndOpenClientSessionDelegate = new EndOperationDelegate(this.OnEndOpenClientSession);
			}
			if ((this.onOpenClientSessionCompletedDelegate == null))
			{
				this.onOpenClientSessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenClientSessionCompleted);
			}
			base.InvokeAsync(this.onBeginOpenClientSessionDelegate, new object[] {
						clientId,
						clientAuthenticationToken,
						role,
						description}, this.onEndOpenClientSessionDelegate, this.onOpenClientSessionCompletedDelegate, userState);
		}
		
        /// <summary>
        /// Void operation: the caller gets nothing back, and failures surface only as exceptions
        /// from the channel.
        /// </summary>
        public void CloseClientSession(System.Guid clientId)
        {
            base.Channel.CloseClientSession(clientId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCloseClientSession(System.Guid clientId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCloseClientSession(clientId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCloseClientSession(System.IAsyncResult result)
        {
            base.Channel.EndCloseClientSession(result);
        }

		/// <summary>
		/// Unpacks the single Guid at index 0.
		/// </summary>
		private System.IAsyncResult OnBeginCloseClientSession(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			return this.BeginCloseClientSession(clientId, callback, asyncState);
		}
		
		/// <summary>
		/// Returns null because there is no result to carry. OnCloseClientSessionCompleted
		/// therefore builds plain AsyncCompletedEventArgs with no Results.
		/// </summary>
		private object[] OnEndCloseClientSession(System.IAsyncResult result)
		{
			this.EndCloseClientSession(result);
			return null;
		}
		
		private void OnCloseClientSessionCompleted(object state)
		{
			if ((this.CloseClientSessionCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				// Handlers see only Error, Cancelled and UserState. Checking Error is the only way
				// to learn whether the call failed.
				this.CloseClientSessionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
			}
		}

        public void CloseClientSessionAsync(System.Guid clientId)
		{
			this.CloseClientSessionAsync(clientId, null);
		}
		
		/// <summary>
		/// Event-based CloseClientSession, set up with the same lazily created delegate fields as
		/// the other operations.
		/// </summary>
		public void CloseClientSessionAsync(System.Guid clientId, object userState)
		{
			if ((this.onBeginCloseClientSessionDelegate == null))
			{
				this.onBeginCloseClientSessionDelegate = new BeginOperationDelegate(this.OnBeginCloseClientSession);
			}
			if ((this.onEndCloseClientSessionDelegate == null))
			{
				this.onEndCloseClientSessionDelegate = new EndOperationDelegate(this.OnEndCloseClientSession);
			}
			if ((this.onCloseClientSessionCompletedDelegate == null))
			{
				this.onCloseClientSessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseClientSessionCompleted);
			}
			base.InvokeAsync(this.onBeginCloseClientSessionDelegate, new object[] {
						clientId}, this.onEndCloseClientSessionDelegate, this.onCloseClientSessionCompletedDelegate, userState);
		}
        
        /// <summary>
        /// Explicit member for the message-shaped operation. Its request type is
        /// SetActivityExecutionMode and its response type is SetActivityExecutionMode1.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode1 Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EnterActivityExecutionMode(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode request)
        {
            return base.Channel.EnterActivityExecutionMode(request);
        }
        
        /// <summary>
        /// Synchronous call that wraps clientId into a request message and calls the explicit
        /// member. The response message is thrown away, so the caller learns of failure only
        /// through an exception.
        /// </summary>
        public void EnterActivityExecutionMode(System.Guid clientId)
        {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode();
            inValue.clientId = clientId;
            ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EnterActivityExecutionMode(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.BeginEnterActivityExecutionMode(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginEnterActivityExecutionMode(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps clientId into a request message and starts the call through the explicit member,
        /// which the interface cast makes reachable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnterActivityExecutionMode(System.Guid clientId, System.AsyncCallback callback, object asyncState)
        {
            Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode inValue = new Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode();
            inValue.clientId = clientId;
            return ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).BeginEnterActivityExecutionMode(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit End that returns the response message from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.PalPlusApi.PalPlusWebservice.SetActivityExecutionMode1 Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap.EndEnterActivityExecutionMode(System.IAsyncResult result)
        {
            return base.Channel.EndEnterActivityExecutionMode(result);
        }
        
        /// <summary>
        /// Completes the call and discards the response message. The interface cast inside keeps
        /// the call from binding back to this same void method.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEnterActivityExecutionMode(System.IAsyncResult result)
        {
            ((Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap)(this)).EndEnterActivityExecutionMode(result);
        }

		/// <summary>
		/// Unpacks the single Guid that EnterActivityExecutionModeAsync placed at index 0.
		/// </summary>
		private System.IAsyncResult OnBeginEnterActivityExecutionMode(object[] inValues, System.AsyncCallback callback, object asyncState)
		{
			System.Guid clientId = ((System.Guid)(inValues[0]));
			return this.BeginEnterActivityExecutionMode(clientId, callback, asyncState);
		}
		
		/// <summary>
		/// Returns null because the public End has no result. The completion callback therefore
		/// uses plain AsyncCompletedEventArgs.
		/// </summary>
		private object[] OnEndEnterActivityExecutionMode(System.IAsyncResult result)
		{
			this.EndEnterActivityExecutionMode(result);
			return null;
		}
		
		/// <summary>
		/// Raises EnterActivityExecutionModeCompleted with only the error, cancellation flag and
		/// userState.
		/// </summary>
		private void OnEnterActivityExecutionModeCompleted(object state)
		{
			if ((this.EnterActivityExecutionModeCompleted != null))
			{
				System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
				this.EnterActivityExecutionModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
			}
		}

        public void EnterActivityExecutionModeAsync(System.Guid clientId)
		{
			this.EnterActivityExecutionModeAsync(clientId, null);
		}
		
		/// <summary>
		/// Creates this operation's delegates on the first call and then queues the call with a
		/// one-element argument array.
		/// </summary>
		public void EnterActivityExecutionModeAsync(System.Guid clientId, object userState)
		{
			if ((this.onBeginEnterActivityExecutionModeDelegate == null))
			{
				this.onBeginEnterActivityExecutionModeDelegate = new BeginOperationDelegate(this.OnBeginEnterActivityExecutionMode);
			}
			if ((this.onEndEnterActivityExecutionModeDelegate == null))
			{
				this.onEndEnterActivityExecutionModeDelegate = new EndOperationDelegate(this.OnEndEnterActivityExecutionMode);
			}
			if ((this.onEnterActivityExecutionModeCompletedDelegate == null))
			{
				this.onEnterActivityExecutionModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnterActivityExecutionModeCompleted);
			}
			base.InvokeAsync(this.onBeginEnterActivityExecutionModeDelegate, new object[] {
						clientId}, this.onEndEnterActivityExecutionModeDelegate, this.onEnterActivityExecutionModeCompletedDelegate, userState);
		}
        
        /// <summary>
        /// Calls the channel directly with no arguments and blocks until the StateDescriptionType
        /// comes back. The value is returned as received.
        /// </summary>
        public StateDescriptionType GetStateDescription()
        {
            return base.Channel.GetStateDescription();
        }
    }
}
