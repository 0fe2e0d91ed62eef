/*
 * Sends the data-logging subscription call and the activity Begin/End pair straight to the WCF
 * channel. It also adapts the subscription call to the event pattern: InvokeAsync passes the boxed
 * arguments to OnBeginAddDataLoggingSubscription, collects the int result through
 * OnEndAddDataLoggingSubscription, and raises AddDataLoggingSubscriptionCompleted from
 * OnAddDataLoggingSubscriptionCompleted.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    // The members of the client that AddDataLoggingSubscriptionAsync (.DataLoggingAndPalBusDevices.cs) and the RemotePalPlusMachineService
    // activity channel call and that no other piece defines.
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        
        public int AddDataLoggingSubscription(System.Guid clientId, StatusSubscriptionType subscription) {
            return base.Channel.AddDataLoggingSubscription(clientId, subscription);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddDataLoggingSubscription(System.Guid clientId, StatusSubscriptionType subscription, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddDataLoggingSubscription(clientId, subscription, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndAddDataLoggingSubscription(System.IAsyncResult result) {
            return base.Channel.EndAddDataLoggingSubscription(result);
        }
        
        /// <summary>
        /// Unpacks the argument array by position, so index 0 must hold the Guid and index 1 the
        /// StatusSubscriptionType; any other order makes the unboxing casts throw
        /// InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginAddDataLoggingSubscription(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            StatusSubscriptionType subscription = ((StatusSubscriptionType)(inValues[1]));
            return this.BeginAddDataLoggingSubscription(clientId, subscription, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the int in a one-element array because ClientBase expects every end step to return
        /// its results as object[].
        /// </summary>
        private object[] OnEndAddDataLoggingSubscription(System.IAsyncResult result) {
            int retVal = this.EndAddDataLoggingSubscription(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddDataLoggingSubscriptionCompleted(object state) {
            // With no subscriber, the result and any error the call produced are dropped without
            // notice.
            if ((this.AddDataLoggingSubscriptionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddDataLoggingSubscriptionCompleted(this, new AddDataLoggingSubscriptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// These two members are implemented explicitly, so they can be reached only through a
        /// PalPlusMachineWebserviceSoap reference and not through the client's own type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginExecuteActivityAsync(ExecuteActivityAsyncRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecuteActivityAsync(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExecuteActivityAsyncResponse PalPlusMachineWebserviceSoap.EndExecuteActivityAsync(System.IAsyncResult result) {
            return base.Channel.EndExecuteActivityAsync(result);
        }
    }
}
