/*
 * Exposes backup, configuration, system-control, test and machine-object-parameter operations of a
 * SOAP web service through a WCF ClientBase proxy, mostly in three call styles. Synchronous
 * methods and the Begin/End pairs forward straight to the channel. The event-based XxxAsync
 * methods go through ClientBase.InvokeAsync using three delegates per operation: an OnBegin that
 * unpacks an object[] of arguments and calls Begin, an OnEnd that calls End and packs any result
 * into an object[], and an OnCompleted that raises the XxxCompleted event. Those delegates are
 * created on first use and cached in per-operation fields shared by every call on the same client
 * instance. For TestRountrip and ImportTemplates the channel contract takes wrapper request and
 * response messages, so explicit interface members forward the messages while public overloads
 * build and unwrap them.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRestoreBackup(System.Guid clientId, string backupFilePath, System.AsyncCallback callback, object asyncState) {
            // Returns as soon as the request is started. The returned IAsyncResult must later go
            // to EndRestoreBackup, and the callback is not marshalled to the caller's
            // synchronization context.
            return base.Channel.BeginRestoreBackup(clientId, backupFilePath, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRestoreBackup(System.IAsyncResult result) {
            // Completes the call started by BeginRestoreBackup. A fault or communication error
            // from the service surfaces here as an exception, not in the Begin call.
            base.Channel.EndRestoreBackup(result);
        }
        
        /// <summary>
        /// Begin delegate handed to InvokeAsync. inValues is the array built in RestoreBackupAsync,
        /// so index 0 must stay the Guid client id and index 1 the backup path; swapping them on
        /// either side makes these casts throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginRestoreBackup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            string backupFilePath = ((string)(inValues[1]));
            return this.BeginRestoreBackup(clientId, backupFilePath, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because the operation yields no value. InvokeAsync stores that null as the
        /// Results of the completion args, which the plain AsyncCompletedEventArgs built below
        /// never reads.
        /// </summary>
        private object[] OnEndRestoreBackup(System.IAsyncResult result) {
            this.EndRestoreBackup(result);
            return null;
        }
        
        /// <summary>
        /// Completion callback posted by InvokeAsync through the synchronization context captured
        /// when RestoreBackupAsync was called, so a caller on a UI thread gets the event on that
        /// thread.
        /// </summary>
        private void OnRestoreBackupCompleted(object state) {
            // With no subscriber the outcome is dropped, including any exception stored in Error,
            // so a failed restore goes unnoticed.
            if ((this.RestoreBackupCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs built by InvokeAsync; it carries the
                // exception thrown by OnEndRestoreBackup if there was one, the cancelled flag and
                // the caller's userState.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RestoreBackupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RestoreBackupAsync(System.Guid clientId, string backupFilePath) {
            // Passing null as userState means handlers cannot tell concurrent RestoreBackup calls
            // apart by UserState.
            this.RestoreBackupAsync(clientId, backupFilePath, null);
        }
        
        /// <remarks/>
        public void RestoreBackupAsync(System.Guid clientId, string backupFilePath, object userState) {
            // Each delegate is built on the first call and kept in a field, so later calls on this
            // client reuse the same instances instead of allocating new ones.
            if ((this.onBeginRestoreBackupDelegate == null)) {
                this.onBeginRestoreBackupDelegate = new BeginOperationDelegate(this.OnBeginRestoreBackup);
            }
            if ((this.onEndRestoreBackupDelegate == null)) {
                this.onEndRestoreBackupDelegate = new EndOperationDelegate(this.OnEndRestoreBackup);
            }
            if ((this.onRestoreBackupCompletedDelegate == null)) {
                this.onRestoreBackupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestoreBackupCompleted);
            }
            // The order of this array is what OnBeginRestoreBackup reads back: clientId at index
            // 0, backupFilePath at index 1. InvokeAsync returns at once; the result is reported
            // only through RestoreBackupCompleted.
            base.InvokeAsync(this.onBeginRestoreBackupDelegate, new object[] {
                        clientId,
                        backupFilePath}, this.onEndRestoreBackupDelegate, this.onRestoreBackupCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void CopyBackup(System.Guid clientId, string backupFilePath) {
            // Blocks the calling thread until the service replies; errors are thrown here directly
            // instead of being reported through CopyBackupCompleted.
            base.Channel.CopyBackup(clientId, backupFilePath);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCopyBackup(System.Guid clientId, string backupFilePath, System.AsyncCallback callback, object asyncState) {
            // Pair this with EndCopyBackup using the returned IAsyncResult; callback and
            // asyncState pass straight to the channel without any wrapping.
            return base.Channel.BeginCopyBackup(clientId, backupFilePath, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCopyBackup(System.IAsyncResult result) {
            // Throws any service or communication error from the CopyBackup call, so callers of
            // the Begin/End pattern must catch here.
            base.Channel.EndCopyBackup(result);
        }
        
        /// <summary>
        /// Reads the array built in CopyBackupAsync: index 0 is the client id, index 1 the backup
        /// path. A Guid cannot be unboxed from null, so index 0 must always hold a value.
        /// </summary>
        private System.IAsyncResult OnBeginCopyBackup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            string backupFilePath = ((string)(inValues[1]));
            return this.BeginCopyBackup(clientId, backupFilePath, callback, asyncState);
        }
        
        /// <summary>
        /// The operation has no return value, so no results array is produced; CopyBackupCompleted
        /// handlers receive only error, cancellation and user state.
        /// </summary>
        private object[] OnEndCopyBackup(System.IAsyncResult result) {
            this.EndCopyBackup(result);
            return null;
        }
        
        /// <summary>
        /// A new AsyncCompletedEventArgs is built instead of passing state on, so handlers see the
        /// standard event-args type without the internal Results array.
        /// </summary>
        private void OnCopyBackupCompleted(object state) {
            if ((this.CopyBackupCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CopyBackupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CopyBackupAsync(System.Guid clientId, string backupFilePath) {
            // Forwards with a null user state to the overload that also takes userState.
            this.CopyBackupAsync(clientId, backupFilePath, null);
        }
        
        /// <remarks/>
        public void CopyBackupAsync(System.Guid clientId, string backupFilePath, object userState) {
            // Each of the three delegate fields is checked on its own, so a field that is still
            // null is created without replacing the others.
            if ((this.onBeginCopyBackupDelegate == null)) {
                this.onBeginCopyBackupDelegate = new BeginOperationDelegate(this.OnBeginCopyBackup);
            }
            if ((this.onEndCopyBackupDelegate == null)) {
                this.onEndCopyBackupDelegate = new EndOperationDelegate(this.OnEndCopyBackup);
            }
            if ((this.onCopyBackupCompletedDelegate == null)) {
                this.onCopyBackupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyBackupCompleted);
            }
            // InvokeAsync calls OnBeginCopyBackup with this array, then OnEndCopyBackup when the
            // channel completes, then posts OnCopyBackupCompleted with the outcome.
            base.InvokeAsync(this.onBeginCopyBackupDelegate, new object[] {
                        clientId,
                        backupFilePath}, this.onEndCopyBackupDelegate, this.onCopyBackupCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void ResetConfiguration(string configurationName) {
            // No check is made on configurationName; null or empty values go to the channel as
            // given.
            base.Channel.ResetConfiguration(configurationName);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetConfiguration(string configurationName, System.AsyncCallback callback, object asyncState) {
            // Starts the reset without waiting; EndResetConfiguration must be called with the
            // returned IAsyncResult to observe failures.
            return base.Channel.BeginResetConfiguration(configurationName, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetConfiguration(System.IAsyncResult result) {
            base.Channel.EndResetConfiguration(result);
        }
        
        /// <summary>
        /// Single-argument operation, so only inValues[0] is read; ResetConfigurationAsync puts
        /// configurationName there.
        /// </summary>
        private System.IAsyncResult OnBeginResetConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string configurationName = ((string)(inValues[0]));
            return this.BeginResetConfiguration(configurationName, callback, asyncState);
        }
        
        /// <summary>
        /// No result to return, so the completion args carry a null Results.
        /// </summary>
        private object[] OnEndResetConfiguration(System.IAsyncResult result) {
            this.EndResetConfiguration(result);
            return null;
        }
        
        /// <summary>
        /// If OnEndResetConfiguration threw, e.Error carries that exception, and a handler must
        /// check it before assuming the reset took effect.
        /// </summary>
        private void OnResetConfigurationCompleted(object state) {
            if ((this.ResetConfigurationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetConfigurationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ResetConfigurationAsync(string configurationName) {
            // Forwards with a null user state.
            this.ResetConfigurationAsync(configurationName, null);
        }
        
        /// <remarks/>
        public void ResetConfigurationAsync(string configurationName, object userState) {
            // The three delegates are cached per client instance, just as for the other
            // operations, and reused on every later call.
            if ((this.onBeginResetConfigurationDelegate == null)) {
                this.onBeginResetConfigurationDelegate = new BeginOperationDelegate(this.OnBeginResetConfiguration);
            }
            if ((this.onEndResetConfigurationDelegate == null)) {
                this.onEndResetConfigurationDelegate = new EndOperationDelegate(this.OnEndResetConfiguration);
            }
            if ((this.onResetConfigurationCompletedDelegate == null)) {
                this.onResetConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetConfigurationCompleted);
            }
            // One-element argument array; its only slot is read back as a string in
            // OnBeginResetConfiguration.
            base.InvokeAsync(this.onBeginResetConfigurationDelegate, new object[] {
                        configurationName}, this.onEndResetConfigurationDelegate, this.onResetConfigurationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] GetConfigurations() {
            // Returns the array as deserialized from the reply; nothing here replaces a null or
            // empty result.
            return base.Channel.GetConfigurations();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetConfigurations(System.AsyncCallback callback, object asyncState) {
            // Only callback and state are passed because the operation itself takes no arguments.
            return base.Channel.BeginGetConfigurations(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetConfigurations(System.IAsyncResult result) {
            // Must receive the IAsyncResult from BeginGetConfigurations; returns the configuration
            // names or throws the service error.
            return base.Channel.EndGetConfigurations(result);
        }
        
        /// <summary>
        /// inValues is not read: GetConfigurationsAsync passes null for it, so indexing it would
        /// throw.
        /// </summary>
        private System.IAsyncResult OnBeginGetConfigurations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetConfigurations(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string[] result as element 0 of an object[]; that array becomes e.Results. For
        /// example, a reply with two names yields Results holding one element, a string[] of length
        /// 2.
        /// </summary>
        private object[] OnEndGetConfigurations(System.IAsyncResult result) {
            string[] retVal = this.EndGetConfigurations(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Unlike the operations without a result, e.Results is passed on to the typed event args,
        /// the only way an asynchronous caller receives the configuration names.
        /// </summary>
        private void OnGetConfigurationsCompleted(object state) {
            if ((this.GetConfigurationsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetConfigurationsCompleted(this, new GetConfigurationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetConfigurationsAsync() {
            // Forwards with a null user state.
            this.GetConfigurationsAsync(null);
        }
        
        /// <remarks/>
        public void GetConfigurationsAsync(object userState) {
            if ((this.onBeginGetConfigurationsDelegate == null)) {
                this.onBeginGetConfigurationsDelegate = new BeginOperationDelegate(this.OnBeginGetConfigurations);
            }
            if ((this.onEndGetConfigurationsDelegate == null)) {
                this.onEndGetConfigurationsDelegate = new EndOperationDelegate(this.OnEndGetConfigurations);
            }
            if ((this.onGetConfigurationsCompletedDelegate == null)) {
                this.onGetConfigurationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetConfigurationsCompleted);
            }
            // null goes in place of an argument array because the operation has no inputs, and
            // OnBeginGetConfigurations never reads it.
            base.InvokeAsync(this.onBeginGetConfigurationsDelegate, null, this.onEndGetConfigurationsDelegate, this.onGetConfigurationsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void RestartSystem(System.Guid clientId) {
            // Blocks until the service answers the restart request for this client id.
            base.Channel.RestartSystem(clientId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRestartSystem(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            // Starts the restart request; the callback fires when the channel operation completes,
            // and EndRestartSystem then reports success or throws.
            return base.Channel.BeginRestartSystem(clientId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRestartSystem(System.IAsyncResult result) {
            base.Channel.EndRestartSystem(result);
        }
        
        /// <summary>
        /// The Guid is unboxed from inValues[0], where RestartSystemAsync boxes clientId.
        /// </summary>
        private System.IAsyncResult OnBeginRestartSystem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginRestartSystem(clientId, callback, asyncState);
        }
        
        /// <summary>
        /// No result, so null is returned and the completion args carry no results.
        /// </summary>
        private object[] OnEndRestartSystem(System.IAsyncResult result) {
            this.EndRestartSystem(result);
            return null;
        }
        
        /// <summary>
        /// The handler receives only error, cancelled flag and user state; there is no return value
        /// to expose.
        /// </summary>
        private void OnRestartSystemCompleted(object state) {
            if ((this.RestartSystemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RestartSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RestartSystemAsync(System.Guid clientId) {
            // Forwards with a null user state.
            this.RestartSystemAsync(clientId, null);
        }
        
        /// <remarks/>
        public void RestartSystemAsync(System.Guid clientId, object userState) {
            // Delegates are built once per client and reused by every later RestartSystemAsync
            // call.
            if ((this.onBeginRestartSystemDelegate == null)) {
                this.onBeginRestartSystemDelegate = new BeginOperationDelegate(this.OnBeginRestartSystem);
            }
            if ((this.onEndRestartSystemDelegate == null)) {
                this.onEndRestartSystemDelegate = new EndOperationDelegate(this.OnEndRestartSystem);
            }
            if ((this.onRestartSystemCompletedDelegate == null)) {
                this.onRestartSystemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestartSystemCompleted);
            }
            // One-element argument array holding the boxed client id.
            base.InvokeAsync(this.onBeginRestartSystemDelegate, new object[] {
                        clientId}, this.onEndRestartSystemDelegate, this.onRestartSystemCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void ShutdownSystem(System.Guid clientId) {
            // Blocks until the service answers the shutdown request for this client id.
            base.Channel.ShutdownSystem(clientId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginShutdownSystem(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            // Starts the shutdown request; EndShutdownSystem must receive the returned
            // IAsyncResult.
            return base.Channel.BeginShutdownSystem(clientId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndShutdownSystem(System.IAsyncResult result) {
            base.Channel.EndShutdownSystem(result);
        }
        
        /// <summary>
        /// Unboxes the client id placed at index 0 by ShutdownSystemAsync.
        /// </summary>
        private System.IAsyncResult OnBeginShutdownSystem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginShutdownSystem(clientId, callback, asyncState);
        }
        
        /// <summary>
        /// No result to return, so the results array stays null.
        /// </summary>
        private object[] OnEndShutdownSystem(System.IAsyncResult result) {
            this.EndShutdownSystem(result);
            return null;
        }
        
        /// <summary>
        /// Without a subscriber the completion, including any error, is discarded.
        /// </summary>
        private void OnShutdownSystemCompleted(object state) {
            if ((this.ShutdownSystemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ShutdownSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ShutdownSystemAsync(System.Guid clientId) {
            // Forwards with a null user state.
            this.ShutdownSystemAsync(clientId, null);
        }
        
        /// <remarks/>
        public void ShutdownSystemAsync(System.Guid clientId, object userState) {
            // Same lazy creation of the three delegates, cached in this operation's own fields.
            if ((this.onBeginShutdownSystemDelegate == null)) {
                this.onBeginShutdownSystemDelegate = new BeginOperationDelegate(this.OnBeginShutdownSystem);
            }
            if ((this.onEndShutdownSystemDelegate == null)) {
                this.onEndShutdownSystemDelegate = new EndOperationDelegate(this.OnEndShutdownSystem);
            }
            if ((this.onShutdownSystemCompletedDelegate == null)) {
                this.onShutdownSystemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnShutdownSystemCompleted);
            }
            // One-element argument array holding the boxed client id.
            base.InvokeAsync(this.onBeginShutdownSystemDelegate, new object[] {
                        clientId}, this.onEndShutdownSystemDelegate, this.onShutdownSystemCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit implementation taking and returning the wrapper messages. It is reachable only
        /// through a PalPlusMachineWebserviceSoap reference, which is why the float overloads below
        /// cast this to that interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestRoundtrip1 PalPlusMachineWebserviceSoap.TestRountrip(TestRoundtrip request) {
            return base.Channel.TestRountrip(request);
        }
        
        /// <remarks/>
        public float TestRountrip(float input1, float input2) {
            // Packs both floats into the request message; the service's answer comes back in
            // TestRoundtrip1.TestRoundtripResult.
            TestRoundtrip inValue = new TestRoundtrip();
            inValue.input1 = input1;
            inValue.input2 = input2;
            // The interface cast is required because the message-based overload is visible only
            // through the interface, not on the class itself.
            TestRoundtrip1 retVal = ((PalPlusMachineWebserviceSoap)(this)).TestRountrip(inValue);
            // The caller gets just the float; the response wrapper is not exposed.
            return retVal.TestRoundtripResult;
        }
        
        /// <summary>
        /// Explicit Begin that takes the request message; it is reached through the cast in the
        /// public BeginTestRountrip.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginTestRountrip(TestRoundtrip request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTestRountrip(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTestRountrip(float input1, float input2, System.AsyncCallback callback, object asyncState) {
            // Builds the same request message as the synchronous overload, so both paths send
            // identical data.
            TestRoundtrip inValue = new TestRoundtrip();
            inValue.input1 = input1;
            inValue.input2 = input2;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginTestRountrip(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit End returning the response wrapper; the public EndTestRountrip unwraps it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestRoundtrip1 PalPlusMachineWebserviceSoap.EndTestRountrip(System.IAsyncResult result) {
            return base.Channel.EndTestRountrip(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public float EndTestRountrip(System.IAsyncResult result) {
            // Must receive the IAsyncResult from BeginTestRountrip; the wrapper is unwrapped to
            // its float result here.
            TestRoundtrip1 retVal = ((PalPlusMachineWebserviceSoap)(this)).EndTestRountrip(result);
            return retVal.TestRoundtripResult;
        }
        
        /// <summary>
        /// inValues holds boxed floats from TestRountripAsync. Unboxing needs the exact type, so a
        /// boxed double or int in these slots would throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginTestRountrip(object[] inValues, System.AsyncCallback callback, object asyncState) {
            float input1 = ((float)(inValues[0]));
            float input2 = ((float)(inValues[1]));
            return this.BeginTestRountrip(input1, input2, callback, asyncState);
        }
        
        /// <summary>
        /// The float result is boxed into element 0 of the results array that
        /// TestRountripCompletedEventArgs receives.
        /// </summary>
        private object[] OnEndTestRountrip(System.IAsyncResult result) {
            float retVal = this.EndTestRountrip(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes e.Results on so the handler can read the float returned by the service.
        /// </summary>
        private void OnTestRountripCompleted(object state) {
            if ((this.TestRountripCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TestRountripCompleted(this, new TestRountripCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void TestRountripAsync(float input1, float input2) {
            // Forwards with a null user state.
            this.TestRountripAsync(input1, input2, null);
        }
        
        /// <remarks/>
        public void TestRountripAsync(float input1, float input2, object userState) {
            // Delegates are created on first use and cached for later TestRountripAsync calls on
            // this client.
            if ((this.onBeginTestRountripDelegate == null)) {
                this.onBeginTestRountripDelegate = new BeginOperationDelegate(this.OnBeginTestRountrip);
            }
            if ((this.onEndTestRountripDelegate == null)) {
                this.onEndTestRountripDelegate = new EndOperationDelegate(this.OnEndTestRountrip);
            }
            if ((this.onTestRountripCompletedDelegate == null)) {
                this.onTestRountripCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestRountripCompleted);
            }
            // input1 at index 0 and input2 at index 1, matching the reads in OnBeginTestRountrip.
            base.InvokeAsync(this.onBeginTestRountripDelegate, new object[] {
                        input1,
                        input2}, this.onEndTestRountripDelegate, this.onTestRountripCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public float TestExpensiveOperation(float input1, float input2) {
            // This operation takes the floats directly, without a wrapper message, so no request
            // object is built.
            return base.Channel.TestExpensiveOperation(input1, input2);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTestExpensiveOperation(float input1, float input2, System.AsyncCallback callback, object asyncState) {
            // Passes both floats and the callback straight to the channel;
            // EndTestExpensiveOperation returns the result.
            return base.Channel.BeginTestExpensiveOperation(input1, input2, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public float EndTestExpensiveOperation(System.IAsyncResult result) {
            // Returns the float result or throws the error from the service call.
            return base.Channel.EndTestExpensiveOperation(result);
        }
        
        /// <summary>
        /// The same exact-type unboxing rule applies: both slots must hold boxed float values.
        /// </summary>
        private System.IAsyncResult OnBeginTestExpensiveOperation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            float input1 = ((float)(inValues[0]));
            float input2 = ((float)(inValues[1]));
            return this.BeginTestExpensiveOperation(input1, input2, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the float result into element 0 of the results array.
        /// </summary>
        private object[] OnEndTestExpensiveOperation(System.IAsyncResult result) {
            float retVal = this.EndTestExpensiveOperation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes e.Results on to TestExpensiveOperationCompletedEventArgs so the handler can read
        /// the float.
        /// </summary>
        private void OnTestExpensiveOperationCompleted(object state) {
            if ((this.TestExpensiveOperationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TestExpensiveOperationCompleted(this, new TestExpensiveOperationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void TestExpensiveOperationAsync(float input1, float input2) {
            // Forwards with a null user state.
            this.TestExpensiveOperationAsync(input1, input2, null);
        }
        
        /// <remarks/>
        public void TestExpensiveOperationAsync(float input1, float input2, object userState) {
            // Delegates are created once and cached for this operation.
            if ((this.onBeginTestExpensiveOperationDelegate == null)) {
                this.onBeginTestExpensiveOperationDelegate = new BeginOperationDelegate(this.OnBeginTestExpensiveOperation);
            }
            if ((this.onEndTestExpensiveOperationDelegate == null)) {
                this.onEndTestExpensiveOperationDelegate = new EndOperationDelegate(this.OnEndTestExpensiveOperation);
            }
            if ((this.onTestExpensiveOperationCompletedDelegate == null)) {
                this.onTestExpensiveOperationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestExpensiveOperationCompleted);
            }
            // Argument order input1, input2 must match the reads in OnBeginTestExpensiveOperation.
            base.InvokeAsync(this.onBeginTestExpensiveOperationDelegate, new object[] {
                        input1,
                        input2}, this.onEndTestExpensiveOperationDelegate, this.onTestExpensiveOperationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void ResetAllMachineObjectParameters(ReferenceType reference) {
            // The reference is passed straight to the channel; no null check is made here.
            base.Channel.ResetAllMachineObjectParameters(reference);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetAllMachineObjectParameters(ReferenceType reference, System.AsyncCallback callback, object asyncState) {
            // Starts the reset; EndResetAllMachineObjectParameters must receive the returned
            // IAsyncResult.
            return base.Channel.BeginResetAllMachineObjectParameters(reference, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetAllMachineObjectParameters(System.IAsyncResult result) {
            base.Channel.EndResetAllMachineObjectParameters(result);
        }
        
        /// <summary>
        /// Reads the single ReferenceType argument placed at index 0 by
        /// ResetAllMachineObjectParametersAsync.
        /// </summary>
        private System.IAsyncResult OnBeginResetAllMachineObjectParameters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            return this.BeginResetAllMachineObjectParameters(reference, callback, asyncState);
        }
        
        /// <summary>
        /// No result, so null is returned.
        /// </summary>
        private object[] OnEndResetAllMachineObjectParameters(System.IAsyncResult result) {
            this.EndResetAllMachineObjectParameters(result);
            return null;
        }
        
        /// <summary>
        /// Handlers receive only error, cancelled flag and user state.
        /// </summary>
        private void OnResetAllMachineObjectParametersCompleted(object state) {
            if ((this.ResetAllMachineObjectParametersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetAllMachineObjectParametersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ResetAllMachineObjectParametersAsync(ReferenceType reference) {
            // Forwards with a null user state.
            this.ResetAllMachineObjectParametersAsync(reference, null);
        }
        
        /// <remarks/>
        public void ResetAllMachineObjectParametersAsync(ReferenceType reference, object userState) {
            // Lazily created delegates, stored per operation and reused on later calls.
            if ((this.onBeginResetAllMachineObjectParametersDelegate == null)) {
                this.onBeginResetAllMachineObjectParametersDelegate = new BeginOperationDelegate(this.OnBeginResetAllMachineObjectParameters);
            }
            if ((this.onEndResetAllMachineObjectParametersDelegate == null)) {
                this.onEndResetAllMachineObjectParametersDelegate = new EndOperationDelegate(this.OnEndResetAllMachineObjectParameters);
            }
            if ((this.onResetAllMachineObjectParametersCompletedDelegate == null)) {
                this.onResetAllMachineObjectParametersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetAllMachineObjectParametersCompleted);
            }
            // One-element array holding the reference.
            base.InvokeAsync(this.onBeginResetAllMachineObjectParametersDelegate, new object[] {
                        reference}, this.onEndResetAllMachineObjectParametersDelegate, this.onResetAllMachineObjectParametersCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void ResetMachineObjectParameters(ReferenceType reference, string[] parameterNames) {
            // parameterNames is passed as given; this client neither removes duplicate or empty
            // entries nor rejects null.
            base.Channel.ResetMachineObjectParameters(reference, parameterNames);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetMachineObjectParameters(ReferenceType reference, string[] parameterNames, System.AsyncCallback callback, object asyncState) {
            // Starts the reset of the named parameters; finish it with
            // EndResetMachineObjectParameters.
            return base.Channel.BeginResetMachineObjectParameters(reference, parameterNames, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetMachineObjectParameters(System.IAsyncResult result) {
            base.Channel.EndResetMachineObjectParameters(result);
        }
        
        /// <summary>
        /// Two-element array built by ResetMachineObjectParametersAsync: the reference at index 0
        /// and the string[] of names at index 1.
        /// </summary>
        private System.IAsyncResult OnBeginResetMachineObjectParameters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType reference = ((ReferenceType)(inValues[0]));
            string[] parameterNames = ((string[])(inValues[1]));
            return this.BeginResetMachineObjectParameters(reference, parameterNames, callback, asyncState);
        }
        
        /// <summary>
        /// No result to return, so null is returned.
        /// </summary>
        private object[] OnEndResetMachineObjectParameters(System.IAsyncResult result) {
            this.EndResetMachineObjectParameters(result);
            return null;
        }
        
        /// <summary>
        /// Any error from the reset reaches the handler only through e.Error.
        /// </summary>
        private void OnResetMachineObjectParametersCompleted(object state) {
            if ((this.ResetMachineObjectParametersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetMachineObjectParametersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ResetMachineObjectParametersAsync(ReferenceType reference, string[] parameterNames) {
            // Forwards with a null user state.
            this.ResetMachineObjectParametersAsync(reference, parameterNames, null);
        }
        
        /// <remarks/>
        public void ResetMachineObjectParametersAsync(ReferenceType reference, string[] parameterNames, object userState) {
            // Delegates are created on first use and cached for later calls on this client.
            if ((this.onBeginResetMachineObjectParametersDelegate == null)) {
                this.onBeginResetMachineObjectParametersDelegate = new BeginOperationDelegate(this.OnBeginResetMachineObjectParameters);
            }
            if ((this.onEndResetMachineObjectParametersDelegate == null)) {
                this.onEndResetMachineObjectParametersDelegate = new EndOperationDelegate(this.OnEndResetMachineObjectParameters);
            }
            if ((this.onResetMachineObjectParametersCompletedDelegate == null)) {
                this.onResetMachineObjectParametersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetMachineObjectParametersCompleted);
            }
            // The reference comes before parameterNames, matching the casts in
            // OnBeginResetMachineObjectParameters.
            base.InvokeAsync(this.onBeginResetMachineObjectParametersDelegate, new object[] {
                        reference,
                        parameterNames}, this.onEndResetMachineObjectParametersDelegate, this.onResetMachineObjectParametersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit implementation taking the request wrapper; the public ImportTemplates(string)
        /// reaches it through an interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ImportTemplatesResponse PalPlusMachineWebserviceSoap.ImportTemplates(ImportTemplatesRequest request) {
            return base.Channel.ImportTemplates(request);
        }
        
        /// <remarks/>
        public MachineObjectType[] ImportTemplates(string pathToTemplateDirectory) {
            // Wraps the directory path in ImportTemplatesRequest; the path is not checked here and
            // is read only by the service.
            ImportTemplatesRequest inValue = new ImportTemplatesRequest();
            inValue.pathToTemplateDirectory = pathToTemplateDirectory;
            ImportTemplatesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).ImportTemplates(inValue);
            // Unwraps the MachineObjectType[] from the response message.
            return retVal.ImportTemplatesResult;
        }
        
        /// <summary>
        /// Explicit Begin that takes the request message; the public BeginImportTemplates reaches
        /// it through a cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginImportTemplates(ImportTemplatesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImportTemplates(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginImportTemplates(string pathToTemplateDirectory, System.AsyncCallback callback, object asyncState) {
            // Builds the same request wrapper as the synchronous overload before starting the
            // call.
            ImportTemplatesRequest inValue = new ImportTemplatesRequest();
            inValue.pathToTemplateDirectory = pathToTemplateDirectory;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginImportTemplates(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit End returning the response wrapper, unwrapped by the public EndImportTemplates.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ImportTemplatesResponse PalPlusMachineWebserviceSoap.EndImportTemplates(System.IAsyncResult result) {
            return base.Channel.EndImportTemplates(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MachineObjectType[] EndImportTemplates(System.IAsyncResult result) {
            // Must receive the IAsyncResult from BeginImportTemplates; returns the imported
            // objects from the wrapper.
            ImportTemplatesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndImportTemplates(result);
            return retVal.ImportTemplatesResult;
        }
        
        /// <summary>
        /// Reads the path string placed at index 0 of the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginImportTemplates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string pathToTemplateDirectory = ((string)(inValues[0]));
            return this.BeginImportTemplates(pathToTemplateDirectory, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the MachineObjectType[] as element 0 of the results array.
        /// </summary>
        private object[] OnEndImportTemplates(System.IAsyncResult result) {
            MachineObjectType[] retVal = this.EndImportTemplates(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes e.Results on so the handler can read the imported MachineObjectType[].
        /// </summary>
        private void OnImportTemplatesCompleted(object state) {
            if ((this.ImportTemplatesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ImportTemplatesCompleted(this, new ImportTemplatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ImportTemplatesAsync(string pathToTemplateDirectory) {
            // Forwards with a null user state to the overload that also takes userState.
            this.ImportTemplatesAsync(pathToTemplateDirectory, null);
        }
    }
}
