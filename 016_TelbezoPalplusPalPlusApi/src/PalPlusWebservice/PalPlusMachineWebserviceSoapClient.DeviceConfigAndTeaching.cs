/*
 * Exposes SOAP service operations for templates, device configuration, teach points, calibration,
 * stack drawer magnet plates and tool EEPROM access, each callable in up to three ways. The plain
 * method blocks on the service channel, the Begin/End pair follows the IAsyncResult pattern, and
 * the XxxAsync method reports completion through an XxxCompleted event. The event-based path runs
 * through ClientBase.InvokeAsync: XxxAsync packs its arguments into an object array, OnBeginXxx
 * unpacks them by position and calls BeginXxx, OnEndXxx calls EndXxx, and OnXxxCompleted raises
 * the event. The three helper delegates are created on first use and kept in instance fields for
 * later calls. Teach differs by wrapping its arguments in a TeachRequest message object.
 */
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        /// <summary>
        /// Event-based start of template import. The directory path is the only element of the
        /// argument array, so the begin helper must read it from index 0. The outcome is reported
        /// through the callback stored in onImportTemplatesCompletedDelegate.
        /// </summary>
        public void ImportTemplatesAsync(string pathToTemplateDirectory, object userState) {
            // Each of the three delegates is built only while its field is still null. The first
            // call for this operation allocates them, and later calls reuse the same instances.
            if ((this.onBeginImportTemplatesDelegate == null)) {
                this.onBeginImportTemplatesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginImportTemplates);
            }
            if ((this.onEndImportTemplatesDelegate == null)) {
                this.onEndImportTemplatesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndImportTemplates);
            }
            if ((this.onImportTemplatesCompletedDelegate == null)) {
                this.onImportTemplatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImportTemplatesCompleted);
            }
            // InvokeAsync returns at once. ClientBase then runs the begin delegate with this
            // array, runs the end delegate when the channel finishes, and posts the completion
            // callback with the outcome and userState to the context captured at this call.
            base.InvokeAsync(this.onBeginImportTemplatesDelegate, new object[] {
                        pathToTemplateDirectory}, this.onEndImportTemplatesDelegate, this.onImportTemplatesCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call that returns only after the service has answered. Faults and communication
        /// errors are thrown straight to the caller.
        /// </summary>
        public void RegisterTemplates(ReferenceType[] machineObjects) {
            base.Channel.RegisterTemplates(machineObjects);
        }
        /// <summary>
        /// BeginRegisterTemplates starts the operation without blocking. The callback fires when
        /// the call ends, and asyncState travels back through the returned IAsyncResult. The
        /// attribute hides the Begin/End pair from code completion in editors that honour it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterTemplates(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterTemplates(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// Blocks until the call started by BeginRegisterTemplates finishes and rethrows any
        /// failure from it. It must receive the IAsyncResult returned by that Begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRegisterTemplates(System.IAsyncResult result) {
            base.Channel.EndRegisterTemplates(result);
        }
        /// <summary>
        /// InvokeAsync calls this with the array built in RegisterTemplatesAsync. The cast at index
        /// 0 depends on that array holding the ReferenceType array as its first element.
        /// </summary>
        private System.IAsyncResult OnBeginRegisterTemplates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType[] machineObjects = ((ReferenceType[])(inValues[0]));
            return this.BeginRegisterTemplates(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// The operation has no output values, so null stands in for the result array. If
        /// EndRegisterTemplates throws, ClientBase catches the exception and hands it to the
        /// completed event as Error instead of letting it escape here.
        /// </summary>
        private object[] OnEndRegisterTemplates(System.IAsyncResult result) {
            this.EndRegisterTemplates(result);
            return null;
        }
        /// <summary>
        /// Runs on the context captured when the async call started. If no handler is attached, the
        /// outcome is dropped, including any error.
        /// </summary>
        private void OnRegisterTemplatesCompleted(object state) {
            if ((this.RegisterTemplatesCompleted != null)) {
                // The ClientBase args are narrowed to a plain AsyncCompletedEventArgs because the
                // operation returns no values. Only Error, Cancelled and UserState are carried
                // over.
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.RegisterTemplatesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Overload with a null userState, so handlers of RegisterTemplatesCompleted receive null
        /// as e.UserState.
        /// </summary>
        public void RegisterTemplatesAsync(ReferenceType[] machineObjects) {
            this.RegisterTemplatesAsync(machineObjects, null);
        }
        /// <summary>
        /// Same lazy delegate setup as the other event-based methods. The array built here is the
        /// one OnBeginRegisterTemplates reads from index 0.
        /// </summary>
        public void RegisterTemplatesAsync(ReferenceType[] machineObjects, object userState) {
            if ((this.onBeginRegisterTemplatesDelegate == null)) {
                this.onBeginRegisterTemplatesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginRegisterTemplates);
            }
            if ((this.onEndRegisterTemplatesDelegate == null)) {
                this.onEndRegisterTemplatesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndRegisterTemplates);
            }
            if ((this.onRegisterTemplatesCompletedDelegate == null)) {
                this.onRegisterTemplatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterTemplatesCompleted);
            }
            // With no synchronisation context present, ClientBase may post the completed callback
            // to a thread pool thread rather than the calling thread.
            base.InvokeAsync(this.onBeginRegisterTemplatesDelegate, new object[] {
                        machineObjects}, this.onEndRegisterTemplatesDelegate, this.onRegisterTemplatesCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking export call that forwards the array unchanged to the channel and waits for the
        /// reply.
        /// </summary>
        public void ExportTemplates(ReferenceType[] machineObjects) {
            base.Channel.ExportTemplates(machineObjects);
        }
        /// <summary>
        /// BeginExportTemplates starts the export on the channel. Pair every call with
        /// EndExportTemplates so the call completes and its errors are observed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportTemplates(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportTemplates(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// Waits for the export begun with BeginExportTemplates and rethrows any failure the
        /// channel reports.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndExportTemplates(System.IAsyncResult result) {
            base.Channel.EndExportTemplates(result);
        }
        /// <summary>
        /// Unpacks the single argument that ExportTemplatesAsync stored at index 0 and starts the
        /// call.
        /// </summary>
        private System.IAsyncResult OnBeginExportTemplates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType[] machineObjects = ((ReferenceType[])(inValues[0]));
            return this.BeginExportTemplates(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// Returns null because the export yields nothing for InvokeAsync to pass on. Exceptions
        /// from the End call are captured by ClientBase and show up as e.Error.
        /// </summary>
        private object[] OnEndExportTemplates(System.IAsyncResult result) {
            this.EndExportTemplates(result);
            return null;
        }
        /// <summary>
        /// Raises ExportTemplatesCompleted only if a handler is subscribed. Otherwise completion,
        /// success or failure, goes unreported.
        /// </summary>
        private void OnExportTemplatesCompleted(object state) {
            if ((this.ExportTemplatesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ExportTemplatesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Shortcut that supplies a null userState.
        /// </summary>
        public void ExportTemplatesAsync(ReferenceType[] machineObjects) {
            this.ExportTemplatesAsync(machineObjects, null);
        }
        /// <summary>
        /// Wires the three export helpers on first use, then hands the one-element argument array
        /// to InvokeAsync.
        /// </summary>
        public void ExportTemplatesAsync(ReferenceType[] machineObjects, object userState) {
            if ((this.onBeginExportTemplatesDelegate == null)) {
                this.onBeginExportTemplatesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginExportTemplates);
            }
            if ((this.onEndExportTemplatesDelegate == null)) {
                this.onEndExportTemplatesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndExportTemplates);
            }
            if ((this.onExportTemplatesCompletedDelegate == null)) {
                this.onExportTemplatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportTemplatesCompleted);
            }
            base.InvokeAsync(this.onBeginExportTemplatesDelegate, new object[] {
                        machineObjects}, this.onEndExportTemplatesDelegate, this.onExportTemplatesCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking device configuration import that passes the machine object array straight
        /// through to the channel.
        /// </summary>
        public void ImportDeviceConfig(ReferenceType[] machineObjects) {
            base.Channel.ImportDeviceConfig(machineObjects);
        }
        /// <summary>
        /// BeginImportDeviceConfig starts the import asynchronously. The IAsyncResult it returns is
        /// what EndImportDeviceConfig needs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginImportDeviceConfig(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImportDeviceConfig(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// Completes the import and rethrows any channel or service error recorded for it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndImportDeviceConfig(System.IAsyncResult result) {
            base.Channel.EndImportDeviceConfig(result);
        }
        /// <summary>
        /// Reads the ReferenceType array from position 0 of the array built in
        /// ImportDeviceConfigAsync.
        /// </summary>
        private System.IAsyncResult OnBeginImportDeviceConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType[] machineObjects = ((ReferenceType[])(inValues[0]));
            return this.BeginImportDeviceConfig(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// The import has no outputs, so the result array passed on by InvokeAsync is null.
        /// </summary>
        private object[] OnEndImportDeviceConfig(System.IAsyncResult result) {
            this.EndImportDeviceConfig(result);
            return null;
        }
        /// <summary>
        /// Converts the ClientBase completion args into AsyncCompletedEventArgs for
        /// ImportDeviceConfigCompleted subscribers. With no subscribers it does nothing.
        /// </summary>
        private void OnImportDeviceConfigCompleted(object state) {
            if ((this.ImportDeviceConfigCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ImportDeviceConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Delegates to the two-argument overload with userState set to null.
        /// </summary>
        public void ImportDeviceConfigAsync(ReferenceType[] machineObjects) {
            this.ImportDeviceConfigAsync(machineObjects, null);
        }
        /// <summary>
        /// First use creates the begin, end and completed delegates. Later calls reuse them and
        /// only allocate the argument array.
        /// </summary>
        public void ImportDeviceConfigAsync(ReferenceType[] machineObjects, object userState) {
            if ((this.onBeginImportDeviceConfigDelegate == null)) {
                this.onBeginImportDeviceConfigDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginImportDeviceConfig);
            }
            if ((this.onEndImportDeviceConfigDelegate == null)) {
                this.onEndImportDeviceConfigDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndImportDeviceConfig);
            }
            if ((this.onImportDeviceConfigCompletedDelegate == null)) {
                this.onImportDeviceConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImportDeviceConfigCompleted);
            }
            base.InvokeAsync(this.onBeginImportDeviceConfigDelegate, new object[] {
                        machineObjects}, this.onEndImportDeviceConfigDelegate, this.onImportDeviceConfigCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking device configuration export. It waits for the service reply and throws on
        /// failure.
        /// </summary>
        public void ExportDeviceConfig(ReferenceType[] machineObjects) {
            base.Channel.ExportDeviceConfig(machineObjects);
        }
        /// <summary>
        /// BeginExportDeviceConfig starts the export asynchronously. Finish it with
        /// EndExportDeviceConfig using the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExportDeviceConfig(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportDeviceConfig(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// Blocks until the export finishes and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndExportDeviceConfig(System.IAsyncResult result) {
            base.Channel.EndExportDeviceConfig(result);
        }
        /// <summary>
        /// Pulls the machine objects from index 0, matching the one-element array built in
        /// ExportDeviceConfigAsync.
        /// </summary>
        private System.IAsyncResult OnBeginExportDeviceConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType[] machineObjects = ((ReferenceType[])(inValues[0]));
            return this.BeginExportDeviceConfig(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// Returns null because there are no output values to forward.
        /// </summary>
        private object[] OnEndExportDeviceConfig(System.IAsyncResult result) {
            this.EndExportDeviceConfig(result);
            return null;
        }
        /// <summary>
        /// Forwards Error, Cancelled and UserState to ExportDeviceConfigCompleted handlers, if any
        /// are attached.
        /// </summary>
        private void OnExportDeviceConfigCompleted(object state) {
            if ((this.ExportDeviceConfigCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ExportDeviceConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Overload without userState. Handlers see null in e.UserState.
        /// </summary>
        public void ExportDeviceConfigAsync(ReferenceType[] machineObjects) {
            this.ExportDeviceConfigAsync(machineObjects, null);
        }
        /// <summary>
        /// Caches the export helpers on first use and starts the call through InvokeAsync with the
        /// single argument.
        /// </summary>
        public void ExportDeviceConfigAsync(ReferenceType[] machineObjects, object userState) {
            if ((this.onBeginExportDeviceConfigDelegate == null)) {
                this.onBeginExportDeviceConfigDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginExportDeviceConfig);
            }
            if ((this.onEndExportDeviceConfigDelegate == null)) {
                this.onEndExportDeviceConfigDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndExportDeviceConfig);
            }
            if ((this.onExportDeviceConfigCompletedDelegate == null)) {
                this.onExportDeviceConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportDeviceConfigCompleted);
            }
            base.InvokeAsync(this.onBeginExportDeviceConfigDelegate, new object[] {
                        machineObjects}, this.onEndExportDeviceConfigDelegate, this.onExportDeviceConfigCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call that sends the machine object array for persisting device configuration
        /// and waits for the reply.
        /// </summary>
        public void PersistDeviceConfig(ReferenceType[] machineObjects) {
            base.Channel.PersistDeviceConfig(machineObjects);
        }
        /// <summary>
        /// BeginPersistDeviceConfig starts the persist call asynchronously. Pair it with
        /// EndPersistDeviceConfig.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPersistDeviceConfig(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPersistDeviceConfig(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// Ends the persist call and rethrows any channel or service failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPersistDeviceConfig(System.IAsyncResult result) {
            base.Channel.EndPersistDeviceConfig(result);
        }
        /// <summary>
        /// Reads the argument that PersistDeviceConfigAsync placed at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginPersistDeviceConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType[] machineObjects = ((ReferenceType[])(inValues[0]));
            return this.BeginPersistDeviceConfig(machineObjects, callback, asyncState);
        }
        /// <summary>
        /// The persist call yields no results, so null is handed back to InvokeAsync.
        /// </summary>
        private object[] OnEndPersistDeviceConfig(System.IAsyncResult result) {
            this.EndPersistDeviceConfig(result);
            return null;
        }
        /// <summary>
        /// Raises PersistDeviceConfigCompleted with the error, cancel flag and user state. Nothing
        /// happens when no handler is attached.
        /// </summary>
        private void OnPersistDeviceConfigCompleted(object state) {
            if ((this.PersistDeviceConfigCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.PersistDeviceConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Calls the full overload with a null userState.
        /// </summary>
        public void PersistDeviceConfigAsync(ReferenceType[] machineObjects) {
            this.PersistDeviceConfigAsync(machineObjects, null);
        }
        /// <summary>
        /// Same lazy delegate caching, followed by an InvokeAsync call with the one-element
        /// argument array.
        /// </summary>
        public void PersistDeviceConfigAsync(ReferenceType[] machineObjects, object userState) {
            if ((this.onBeginPersistDeviceConfigDelegate == null)) {
                this.onBeginPersistDeviceConfigDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginPersistDeviceConfig);
            }
            if ((this.onEndPersistDeviceConfigDelegate == null)) {
                this.onEndPersistDeviceConfigDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndPersistDeviceConfig);
            }
            if ((this.onPersistDeviceConfigCompletedDelegate == null)) {
                this.onPersistDeviceConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPersistDeviceConfigCompleted);
            }
            base.InvokeAsync(this.onBeginPersistDeviceConfigDelegate, new object[] {
                        machineObjects}, this.onEndPersistDeviceConfigDelegate, this.onPersistDeviceConfigCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking reset of teach points. It takes no arguments and waits for the service to
        /// reply.
        /// </summary>
        public void ResetTeachPoints() {
            base.Channel.ResetTeachPoints();
        }
        /// <summary>
        /// BeginResetTeachPoints starts the reset asynchronously. EndResetTeachPoints must receive
        /// the returned IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetTeachPoints(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetTeachPoints(callback, asyncState);
        }
        /// <summary>
        /// Completes the reset and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetTeachPoints(System.IAsyncResult result) {
            base.Channel.EndResetTeachPoints(result);
        }
        /// <summary>
        /// inValues is never read because the operation takes no arguments. That is why
        /// ResetTeachPointsAsync can pass null instead of an array.
        /// </summary>
        private System.IAsyncResult OnBeginResetTeachPoints(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginResetTeachPoints(callback, asyncState);
        }
        /// <summary>
        /// Returns null because the reset produces no values.
        /// </summary>
        private object[] OnEndResetTeachPoints(System.IAsyncResult result) {
            this.EndResetTeachPoints(result);
            return null;
        }
        /// <summary>
        /// Reports completion to ResetTeachPointsCompleted handlers, if any. Error carries any
        /// exception caught while ending the call.
        /// </summary>
        private void OnResetTeachPointsCompleted(object state) {
            if ((this.ResetTeachPointsCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ResetTeachPointsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Starts the reset with no userState.
        /// </summary>
        public void ResetTeachPointsAsync() {
            this.ResetTeachPointsAsync(null);
        }
        /// <summary>
        /// Builds the delegates on first use. Unlike the other operations, no argument array is
        /// created.
        /// </summary>
        public void ResetTeachPointsAsync(object userState) {
            if ((this.onBeginResetTeachPointsDelegate == null)) {
                this.onBeginResetTeachPointsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginResetTeachPoints);
            }
            if ((this.onEndResetTeachPointsDelegate == null)) {
                this.onEndResetTeachPointsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndResetTeachPoints);
            }
            if ((this.onResetTeachPointsCompletedDelegate == null)) {
                this.onResetTeachPointsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetTeachPointsCompleted);
            }
            // Null is passed as the argument array, which OnBeginResetTeachPoints ignores.
            base.InvokeAsync(this.onBeginResetTeachPointsDelegate, null, this.onEndResetTeachPointsDelegate, this.onResetTeachPointsCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking reset of teaching and calibration for the robot arm module identified by the
        /// string, forwarded unchanged to the channel.
        /// </summary>
        public void ResetTeachingAndCalibration(string robotArmModuleIdentification) {
            base.Channel.ResetTeachingAndCalibration(robotArmModuleIdentification);
        }
        /// <summary>
        /// BeginResetTeachingAndCalibration starts this reset asynchronously for the given
        /// identification. Finish it with EndResetTeachingAndCalibration.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetTeachingAndCalibration(string robotArmModuleIdentification, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetTeachingAndCalibration(robotArmModuleIdentification, callback, asyncState);
        }
        /// <summary>
        /// Waits for the reset to finish and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetTeachingAndCalibration(System.IAsyncResult result) {
            base.Channel.EndResetTeachingAndCalibration(result);
        }
        /// <summary>
        /// Casts index 0 back to string. This relies on ResetTeachingAndCalibrationAsync putting
        /// the identification first.
        /// </summary>
        private System.IAsyncResult OnBeginResetTeachingAndCalibration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string robotArmModuleIdentification = ((string)(inValues[0]));
            return this.BeginResetTeachingAndCalibration(robotArmModuleIdentification, callback, asyncState);
        }
        /// <summary>
        /// No results to forward, so null is returned.
        /// </summary>
        private object[] OnEndResetTeachingAndCalibration(System.IAsyncResult result) {
            this.EndResetTeachingAndCalibration(result);
            return null;
        }
        /// <summary>
        /// Raises ResetTeachingAndCalibrationCompleted with the narrowed event args when a handler
        /// exists.
        /// </summary>
        private void OnResetTeachingAndCalibrationCompleted(object state) {
            if ((this.ResetTeachingAndCalibrationCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ResetTeachingAndCalibrationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void ResetTeachingAndCalibrationAsync(string robotArmModuleIdentification) {
            this.ResetTeachingAndCalibrationAsync(robotArmModuleIdentification, null);
        }
        /// <summary>
        /// Lazily creates the three delegates, then starts the call with the identification as the
        /// single array element.
        /// </summary>
        public void ResetTeachingAndCalibrationAsync(string robotArmModuleIdentification, object userState) {
            if ((this.onBeginResetTeachingAndCalibrationDelegate == null)) {
                this.onBeginResetTeachingAndCalibrationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginResetTeachingAndCalibration);
            }
            if ((this.onEndResetTeachingAndCalibrationDelegate == null)) {
                this.onEndResetTeachingAndCalibrationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndResetTeachingAndCalibration);
            }
            if ((this.onResetTeachingAndCalibrationCompletedDelegate == null)) {
                this.onResetTeachingAndCalibrationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetTeachingAndCalibrationCompleted);
            }
            base.InvokeAsync(this.onBeginResetTeachingAndCalibrationDelegate, new object[] {
                        robotArmModuleIdentification}, this.onEndResetTeachingAndCalibrationDelegate, this.onResetTeachingAndCalibrationCompletedDelegate, userState);
        }
        /// <summary>
        /// Blocking call that sets the magnet plate location for one stack drawer. Both values go
        /// to the channel unchanged.
        /// </summary>
        public void SetStackDrawerMagnetPlateLocation(ReferenceType stackDrawer, StackDrawerMagnetPlateLocation location) {
            base.Channel.SetStackDrawerMagnetPlateLocation(stackDrawer, location);
        }
        /// <summary>
        /// BeginSetStackDrawerMagnetPlateLocation starts the call asynchronously. The drawer and
        /// location are passed in the same order as in the blocking method.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetStackDrawerMagnetPlateLocation(ReferenceType stackDrawer, StackDrawerMagnetPlateLocation location, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetStackDrawerMagnetPlateLocation(stackDrawer, location, callback, asyncState);
        }
        /// <summary>
        /// Finishes the call and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetStackDrawerMagnetPlateLocation(System.IAsyncResult result) {
            base.Channel.EndSetStackDrawerMagnetPlateLocation(result);
        }
        /// <summary>
        /// Two positions are read here: the drawer at index 0 and the location at index 1. Swapping
        /// the order in SetStackDrawerMagnetPlateLocationAsync would make these casts fail at run
        /// time.
        /// </summary>
        private System.IAsyncResult OnBeginSetStackDrawerMagnetPlateLocation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType stackDrawer = ((ReferenceType)(inValues[0]));
            StackDrawerMagnetPlateLocation location = ((StackDrawerMagnetPlateLocation)(inValues[1]));
            return this.BeginSetStackDrawerMagnetPlateLocation(stackDrawer, location, callback, asyncState);
        }
        /// <summary>
        /// Returns null because the call yields no values.
        /// </summary>
        private object[] OnEndSetStackDrawerMagnetPlateLocation(System.IAsyncResult result) {
            this.EndSetStackDrawerMagnetPlateLocation(result);
            return null;
        }
        /// <summary>
        /// Forwards completion to SetStackDrawerMagnetPlateLocationCompleted subscribers, if any.
        /// </summary>
        private void OnSetStackDrawerMagnetPlateLocationCompleted(object state) {
            if ((this.SetStackDrawerMagnetPlateLocationCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetStackDrawerMagnetPlateLocationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Calls the full overload with userState set to null.
        /// </summary>
        public void SetStackDrawerMagnetPlateLocationAsync(ReferenceType stackDrawer, StackDrawerMagnetPlateLocation location) {
            this.SetStackDrawerMagnetPlateLocationAsync(stackDrawer, location, null);
        }
        /// <summary>
        /// Creates the helper delegates on first use and packs the drawer and location, in that
        /// order, into the argument array.
        /// </summary>
        public void SetStackDrawerMagnetPlateLocationAsync(ReferenceType stackDrawer, StackDrawerMagnetPlateLocation location, object userState) {
            if ((this.onBeginSetStackDrawerMagnetPlateLocationDelegate == null)) {
                this.onBeginSetStackDrawerMagnetPlateLocationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginSetStackDrawerMagnetPlateLocation);
            }
            if ((this.onEndSetStackDrawerMagnetPlateLocationDelegate == null)) {
                this.onEndSetStackDrawerMagnetPlateLocationDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndSetStackDrawerMagnetPlateLocation);
            }
            if ((this.onSetStackDrawerMagnetPlateLocationCompletedDelegate == null)) {
                this.onSetStackDrawerMagnetPlateLocationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetStackDrawerMagnetPlateLocationCompleted);
            }
            base.InvokeAsync(this.onBeginSetStackDrawerMagnetPlateLocationDelegate, new object[] {
                        stackDrawer,
                        location}, this.onEndSetStackDrawerMagnetPlateLocationDelegate, this.onSetStackDrawerMagnetPlateLocationCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit interface member that sends a ready-made TeachRequest and returns the
        /// TeachResponse. It is reachable only through an interface-typed reference.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeachResponse PalPlusMachineWebserviceSoap.Teach(TeachRequest request) {
            return base.Channel.Teach(request);
        }

        /// <summary>
        /// Builds a TeachRequest from the three arguments and sends it synchronously. The call
        /// blocks until the service replies or throws.
        /// </summary>
        public void Teach(RobotResources robotResource, ReferenceType machineObjectReference, Vector[] teachPoints) {
            TeachRequest inValue = new TeachRequest();
            inValue.robotResource = robotResource;
            inValue.machineObjectReference = machineObjectReference;
            inValue.teachPoints = teachPoints;
            // The cast is required because an explicit interface member cannot be called through
            // this directly. Without it, overload resolution would find no Teach that accepts a
            // TeachRequest.
            TeachResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).Teach(inValue);
        }

        /// <summary>
        /// Explicit interface form of BeginTeach. It takes the wrapped request and passes it
        /// straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginTeach(TeachRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTeach(request, callback, asyncState);
        }

        /// <summary>
        /// Public BeginTeach fills a TeachRequest the same way the blocking Teach does, then starts
        /// the call through the interface member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTeach(RobotResources robotResource, ReferenceType machineObjectReference, Vector[] teachPoints, System.AsyncCallback callback, object asyncState) {
            TeachRequest inValue = new TeachRequest();
            inValue.robotResource = robotResource;
            inValue.machineObjectReference = machineObjectReference;
            inValue.teachPoints = teachPoints;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginTeach(inValue, callback, asyncState);
        }

        /// <summary>
        /// Explicit interface form that ends the call and returns the channel's TeachResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeachResponse PalPlusMachineWebserviceSoap.EndTeach(System.IAsyncResult result) {
            return base.Channel.EndTeach(result);
        }

        /// <summary>
        /// Public EndTeach completes the call through the interface member and returns nothing to
        /// its caller.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndTeach(System.IAsyncResult result) {
            ((PalPlusMachineWebserviceSoap)(this)).EndTeach(result);
        }
        
        /// <summary>
        /// Reads three positions from the array built in TeachAsync: robot resource at 0, machine
        /// object reference at 1 and teach points at 2. The order in both places must stay the
        /// same.
        /// </summary>
        private System.IAsyncResult OnBeginTeach(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RobotResources robotResource = ((RobotResources)(inValues[0]));
            ReferenceType machineObjectReference = ((ReferenceType)(inValues[1]));
            Vector[] teachPoints = ((Vector[])(inValues[2]));
            return this.BeginTeach(robotResource, machineObjectReference, teachPoints, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null as the result array, so no TeachResponse reaches TeachCompleted handlers.
        /// </summary>
        private object[] OnEndTeach(System.IAsyncResult result) {
            this.EndTeach(result);
            return null;
        }
        
        /// <summary>
        /// Raises TeachCompleted with only Error, Cancelled and UserState when a handler is
        /// subscribed.
        /// </summary>
        private void OnTeachCompleted(object state) {
            if ((this.TeachCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.TeachCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that passes a null userState.
        /// </summary>
        public void TeachAsync(RobotResources robotResource, ReferenceType machineObjectReference, Vector[] teachPoints) {
            this.TeachAsync(robotResource, machineObjectReference, teachPoints, null);
        }
        
        /// <summary>
        /// Lazily wires the teach helpers, then passes the three arguments in the order
        /// OnBeginTeach expects.
        /// </summary>
        public void TeachAsync(RobotResources robotResource, ReferenceType machineObjectReference, Vector[] teachPoints, object userState) {
            if ((this.onBeginTeachDelegate == null)) {
                this.onBeginTeachDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginTeach);
            }
            if ((this.onEndTeachDelegate == null)) {
                this.onEndTeachDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndTeach);
            }
            if ((this.onTeachCompletedDelegate == null)) {
                this.onTeachCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTeachCompleted);
            }
            base.InvokeAsync(this.onBeginTeachDelegate, new object[] {
                        robotResource,
                        machineObjectReference,
                        teachPoints}, this.onEndTeachDelegate, this.onTeachCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that enables tool EEPROM access for the given robot arm reference.
        /// </summary>
        public void EnableToolEepromAccess(ReferenceType robotArm) {
            base.Channel.EnableToolEepromAccess(robotArm);
        }
        
        /// <summary>
        /// BeginEnableToolEepromAccess starts enabling access asynchronously. Complete it with
        /// EndEnableToolEepromAccess.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnableToolEepromAccess(ReferenceType robotArm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEnableToolEepromAccess(robotArm, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the enable call to finish and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEnableToolEepromAccess(System.IAsyncResult result) {
            base.Channel.EndEnableToolEepromAccess(result);
        }
        
        /// <summary>
        /// Unpacks the robot arm reference that EnableToolEepromAccessAsync stored at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginEnableToolEepromAccess(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType robotArm = ((ReferenceType)(inValues[0]));
            return this.BeginEnableToolEepromAccess(robotArm, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because enabling access yields no values.
        /// </summary>
        private object[] OnEndEnableToolEepromAccess(System.IAsyncResult result) {
            this.EndEnableToolEepromAccess(result);
            return null;
        }
        
        /// <summary>
        /// Raises EnableToolEepromAccessCompleted with the narrowed args when a handler exists.
        /// </summary>
        private void OnEnableToolEepromAccessCompleted(object state) {
            if ((this.EnableToolEepromAccessCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.EnableToolEepromAccessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the enable call with a null userState.
        /// </summary>
        public void EnableToolEepromAccessAsync(ReferenceType robotArm) {
            this.EnableToolEepromAccessAsync(robotArm, null);
        }
        
        /// <summary>
        /// Creates the three helper delegates on first use and starts the call with the robot arm
        /// as the only argument.
        /// </summary>
        public void EnableToolEepromAccessAsync(ReferenceType robotArm, object userState) {
            if ((this.onBeginEnableToolEepromAccessDelegate == null)) {
                this.onBeginEnableToolEepromAccessDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginEnableToolEepromAccess);
            }
            if ((this.onEndEnableToolEepromAccessDelegate == null)) {
                this.onEndEnableToolEepromAccessDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndEnableToolEepromAccess);
            }
            if ((this.onEnableToolEepromAccessCompletedDelegate == null)) {
                this.onEnableToolEepromAccessCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnableToolEepromAccessCompleted);
            }
            base.InvokeAsync(this.onBeginEnableToolEepromAccessDelegate, new object[] {
                        robotArm}, this.onEndEnableToolEepromAccessDelegate, this.onEnableToolEepromAccessCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that disables tool EEPROM access for the given robot arm reference.
        /// </summary>
        public void DisableToolEepromAccess(ReferenceType robotArm) {
            base.Channel.DisableToolEepromAccess(robotArm);
        }
        
        /// <summary>
        /// BeginDisableToolEepromAccess starts disabling access asynchronously. Pass the returned
        /// IAsyncResult to EndDisableToolEepromAccess.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDisableToolEepromAccess(ReferenceType robotArm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDisableToolEepromAccess(robotArm, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the disable call and rethrows any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDisableToolEepromAccess(System.IAsyncResult result) {
            base.Channel.EndDisableToolEepromAccess(result);
        }
        
        /// <summary>
        /// Reads the robot arm reference from index 0 of the argument array it receives.
        /// </summary>
        private System.IAsyncResult OnBeginDisableToolEepromAccess(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReferenceType robotArm = ((ReferenceType)(inValues[0]));
            return this.BeginDisableToolEepromAccess(robotArm, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because disabling access produces no values.
        /// </summary>
        private object[] OnEndDisableToolEepromAccess(System.IAsyncResult result) {
            this.EndDisableToolEepromAccess(result);
            return null;
        }
    }
}
