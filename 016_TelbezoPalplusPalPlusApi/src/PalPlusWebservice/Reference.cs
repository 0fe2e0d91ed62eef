namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AppThumbprintsType {
        
        private string[] thumbprintField;
        
        private bool restrictAppsUsingThumbprintsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Thumbprint")]
        public string[] Thumbprint {
            get {
                return this.thumbprintField;
            }
            set {
                this.thumbprintField = value;
            }
        }
        
        /// <remarks/>
        public bool RestrictAppsUsingThumbprints {
            get {
                return this.restrictAppsUsingThumbprintsField;
            }
            set {
                this.restrictAppsUsingThumbprintsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class BackupArchiveType {
        
        private string fileNameField;
        
        private long fileSizeField;
        
        private System.DateTime creationDateField;
        
        private string commentField;
        
        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public long FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
            }
        }
        
        /// <remarks/>
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LoginOptionsType {
        
        private bool showPasswordHintOnLoginScreenField;
        
        private bool useFullNameInsteadOfUserNameOnLoginScreenField;
        
        private AppThumbprintsType appThumbprintsField;
        
        /// <remarks/>
        public bool ShowPasswordHintOnLoginScreen {
            get {
                return this.showPasswordHintOnLoginScreenField;
            }
            set {
                this.showPasswordHintOnLoginScreenField = value;
            }
        }
        
        /// <remarks/>
        public bool UseFullNameInsteadOfUserNameOnLoginScreen {
            get {
                return this.useFullNameInsteadOfUserNameOnLoginScreenField;
            }
            set {
                this.useFullNameInsteadOfUserNameOnLoginScreenField = value;
            }
        }
        
        /// <remarks/>
        public AppThumbprintsType AppThumbprints {
            get {
                return this.appThumbprintsField;
            }
            set {
                this.appThumbprintsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    internal partial class NetworkSettingsType {
        
        private string hostNameField;
        
        private string computerDescriptionField;
        
        private string ipAdressField;
        
        private string subnetMaskField;
        
        private string gatewayField;
        
        private string nameServerPrimaryField;
        
        private string nameServerAlternativeField;
        
        private string supervisorUserNameField;
        
        private string supervisorPasswordField;
        
        /// <remarks/>
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        /// <remarks/>
        public string ComputerDescription {
            get {
                return this.computerDescriptionField;
            }
            set {
                this.computerDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string IPAdress {
            get {
                return this.ipAdressField;
            }
            set {
                this.ipAdressField = value;
            }
        }
        
        /// <remarks/>
        public string SubnetMask {
            get {
                return this.subnetMaskField;
            }
            set {
                this.subnetMaskField = value;
            }
        }
        
        /// <remarks/>
        public string Gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
            }
        }
        
        /// <remarks/>
        public string NameServerPrimary {
            get {
                return this.nameServerPrimaryField;
            }
            set {
                this.nameServerPrimaryField = value;
            }
        }
        
        /// <remarks/>
        public string NameServerAlternative {
            get {
                return this.nameServerAlternativeField;
            }
            set {
                this.nameServerAlternativeField = value;
            }
        }
        
        /// <remarks/>
        public string SupervisorUserName {
            get {
                return this.supervisorUserNameField;
            }
            set {
                this.supervisorUserNameField = value;
            }
        }
        
        /// <remarks/>
        public string SupervisorPassword {
            get {
                return this.supervisorPasswordField;
            }
            set {
                this.supervisorPasswordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ProfileLocalizationSettingsType {
        
        private string timeZoneField;
        
        private string defaultCultureField;
        
        /// <remarks/>
        public string TimeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
            }
        }
        
        /// <remarks/>
        public string DefaultCulture {
            get {
                return this.defaultCultureField;
            }
            set {
                this.defaultCultureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class PublisherSettingsType {
        
        private string businessAppUserNameField;
        
        private string businessAppPasswordField;
        
        /// <remarks/>
        public string BusinessAppUserName {
            get {
                return this.businessAppUserNameField;
            }
            set {
                this.businessAppUserNameField = value;
            }
        }
        
        /// <remarks/>
        public string BusinessAppPassword {
            get {
                return this.businessAppPasswordField;
            }
            set {
                this.businessAppPasswordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SystemSettingsType {
        
        private SystemSettingsTypeNetworkSettings networkSettingsField;
        
        private ProfileLocalizationSettingsType profileLocalizationSettingsField;
        
        private LoginOptionsType loginOptionsField;
        
        private PublisherSettingsType publisherSettingsField;
        
        /// <remarks/>
        public SystemSettingsTypeNetworkSettings NetworkSettings {
            get {
                return this.networkSettingsField;
            }
            set {
                this.networkSettingsField = value;
            }
        }
        
        /// <remarks/>
        public ProfileLocalizationSettingsType ProfileLocalizationSettings {
            get {
                return this.profileLocalizationSettingsField;
            }
            set {
                this.profileLocalizationSettingsField = value;
            }
        }
        
        /// <remarks/>
        public LoginOptionsType LoginOptions {
            get {
                return this.loginOptionsField;
            }
            set {
                this.loginOptionsField = value;
            }
        }
        
        /// <remarks/>
        public PublisherSettingsType PublisherSettings {
            get {
                return this.publisherSettingsField;
            }
            set {
                this.publisherSettingsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    [System.Xml.Serialization.XmlRootAttribute("ClientId", Namespace="http://telbezo.ch/pal3/api/v1/", IsNullable=false)]
    public partial class ClientId : System.Web.Services.Protocols.SoapHeader {
        
        private System.Guid idField;
        
        /// <remarks/>
        public System.Guid Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    internal partial class RestoreBackupFault {
        
        private string messageField;
        
        private string detailsField;
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string Details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetSystemSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSystemSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SystemSettingsType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SystemSettingsType)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetSupportedTimeZonesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSupportedTimeZonesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetSupportedCulturesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSupportedCulturesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetSupportedUICulturesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSupportedUICulturesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetNumberOfChunksForBackupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetNumberOfChunksForBackupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetBackupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetBackupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class IsBackupRunningCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsBackupRunningCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetBackupArchivesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetBackupArchivesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public BackupArchiveType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((BackupArchiveType[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.CodeDom", "4.0.30319.33440")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PalPlusWebservice.PalPlusMachineWebserviceSoap")]
    internal interface PalPlusMachineWebserviceSoapChannel : PalPlusMachineWebserviceSoap, System.ServiceModel.IClientChannel {
    }
    
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        
        private void OnGetSystemSettingsCompleted(object state) {
            if ((this.GetSystemSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSystemSettingsCompleted(this, new GetSystemSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSystemSettingsAsync() {
            this.GetSystemSettingsAsync(null);
        }
        
        /// <remarks/>
        public void GetSystemSettingsAsync(object userState) {
            if ((this.onBeginGetSystemSettingsDelegate == null)) {
                this.onBeginGetSystemSettingsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetSystemSettings);
            }
            if ((this.onEndGetSystemSettingsDelegate == null)) {
                this.onEndGetSystemSettingsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetSystemSettings);
            }
            if ((this.onGetSystemSettingsCompletedDelegate == null)) {
                this.onGetSystemSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSystemSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetSystemSettingsDelegate, null, this.onEndGetSystemSettingsDelegate, this.onGetSystemSettingsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] GetSupportedTimeZones() {
            return base.Channel.GetSupportedTimeZones();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSupportedTimeZones(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedTimeZones(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetSupportedTimeZones(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedTimeZones(result);
        }
        
        private System.IAsyncResult OnBeginGetSupportedTimeZones(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetSupportedTimeZones(callback, asyncState);
        }
        
        private object[] OnEndGetSupportedTimeZones(System.IAsyncResult result) {
            string[] retVal = this.EndGetSupportedTimeZones(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSupportedTimeZonesCompleted(object state) {
            if ((this.GetSupportedTimeZonesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSupportedTimeZonesCompleted(this, new GetSupportedTimeZonesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSupportedTimeZonesAsync() {
            this.GetSupportedTimeZonesAsync(null);
        }
        
        /// <remarks/>
        public void GetSupportedTimeZonesAsync(object userState) {
            if ((this.onBeginGetSupportedTimeZonesDelegate == null)) {
                this.onBeginGetSupportedTimeZonesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetSupportedTimeZones);
            }
            if ((this.onEndGetSupportedTimeZonesDelegate == null)) {
                this.onEndGetSupportedTimeZonesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetSupportedTimeZones);
            }
            if ((this.onGetSupportedTimeZonesCompletedDelegate == null)) {
                this.onGetSupportedTimeZonesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedTimeZonesCompleted);
            }
            base.InvokeAsync(this.onBeginGetSupportedTimeZonesDelegate, null, this.onEndGetSupportedTimeZonesDelegate, this.onGetSupportedTimeZonesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] GetSupportedCultures() {
            return base.Channel.GetSupportedCultures();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSupportedCultures(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedCultures(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetSupportedCultures(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedCultures(result);
        }
        
        private System.IAsyncResult OnBeginGetSupportedCultures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetSupportedCultures(callback, asyncState);
        }
        
        private object[] OnEndGetSupportedCultures(System.IAsyncResult result) {
            string[] retVal = this.EndGetSupportedCultures(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSupportedCulturesCompleted(object state) {
            if ((this.GetSupportedCulturesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSupportedCulturesCompleted(this, new GetSupportedCulturesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSupportedCulturesAsync() {
            this.GetSupportedCulturesAsync(null);
        }
        
        /// <remarks/>
        public void GetSupportedCulturesAsync(object userState) {
            if ((this.onBeginGetSupportedCulturesDelegate == null)) {
                this.onBeginGetSupportedCulturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetSupportedCultures);
            }
            if ((this.onEndGetSupportedCulturesDelegate == null)) {
                this.onEndGetSupportedCulturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetSupportedCultures);
            }
            if ((this.onGetSupportedCulturesCompletedDelegate == null)) {
                this.onGetSupportedCulturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedCulturesCompleted);
            }
            base.InvokeAsync(this.onBeginGetSupportedCulturesDelegate, null, this.onEndGetSupportedCulturesDelegate, this.onGetSupportedCulturesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] GetSupportedUICultures() {
            return base.Channel.GetSupportedUICultures();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSupportedUICultures(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSupportedUICultures(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetSupportedUICultures(System.IAsyncResult result) {
            return base.Channel.EndGetSupportedUICultures(result);
        }
        
        private System.IAsyncResult OnBeginGetSupportedUICultures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetSupportedUICultures(callback, asyncState);
        }
        
        private object[] OnEndGetSupportedUICultures(System.IAsyncResult result) {
            string[] retVal = this.EndGetSupportedUICultures(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSupportedUICulturesCompleted(object state) {
            if ((this.GetSupportedUICulturesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSupportedUICulturesCompleted(this, new GetSupportedUICulturesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSupportedUICulturesAsync() {
            this.GetSupportedUICulturesAsync(null);
        }
        
        /// <remarks/>
        public void GetSupportedUICulturesAsync(object userState) {
            if ((this.onBeginGetSupportedUICulturesDelegate == null)) {
                this.onBeginGetSupportedUICulturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetSupportedUICultures);
            }
            if ((this.onEndGetSupportedUICulturesDelegate == null)) {
                this.onEndGetSupportedUICulturesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetSupportedUICultures);
            }
            if ((this.onGetSupportedUICulturesCompletedDelegate == null)) {
                this.onGetSupportedUICulturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSupportedUICulturesCompleted);
            }
            base.InvokeAsync(this.onBeginGetSupportedUICulturesDelegate, null, this.onEndGetSupportedUICulturesDelegate, this.onGetSupportedUICulturesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void SetSystemSettings(SystemSettingsType settings) {
            base.Channel.SetSystemSettings(settings);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSystemSettings(SystemSettingsType settings, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSystemSettings(settings, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetSystemSettings(System.IAsyncResult result) {
            base.Channel.EndSetSystemSettings(result);
        }
        
        private System.IAsyncResult OnBeginSetSystemSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SystemSettingsType settings = ((SystemSettingsType)(inValues[0]));
            return this.BeginSetSystemSettings(settings, callback, asyncState);
        }
        
        private object[] OnEndSetSystemSettings(System.IAsyncResult result) {
            this.EndSetSystemSettings(result);
            return null;
        }
        
        private void OnSetSystemSettingsCompleted(object state) {
            if ((this.SetSystemSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetSystemSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetSystemSettingsAsync(SystemSettingsType settings) {
            this.SetSystemSettingsAsync(settings, null);
        }
        
        /// <remarks/>
        public void SetSystemSettingsAsync(SystemSettingsType settings, object userState) {
            if ((this.onBeginSetSystemSettingsDelegate == null)) {
                this.onBeginSetSystemSettingsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginSetSystemSettings);
            }
            if ((this.onEndSetSystemSettingsDelegate == null)) {
                this.onEndSetSystemSettingsDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndSetSystemSettings);
            }
            if ((this.onSetSystemSettingsCompletedDelegate == null)) {
                this.onSetSystemSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSystemSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginSetSystemSettingsDelegate, new object[] {
                        settings}, this.onEndSetSystemSettingsDelegate, this.onSetSystemSettingsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public int GetNumberOfChunksForBackup(System.Guid clientId, string backupFilePath) {
            return base.Channel.GetNumberOfChunksForBackup(clientId, backupFilePath);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNumberOfChunksForBackup(System.Guid clientId, string backupFilePath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNumberOfChunksForBackup(clientId, backupFilePath, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndGetNumberOfChunksForBackup(System.IAsyncResult result) {
            return base.Channel.EndGetNumberOfChunksForBackup(result);
        }
        
        private System.IAsyncResult OnBeginGetNumberOfChunksForBackup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            string backupFilePath = ((string)(inValues[1]));
            return this.BeginGetNumberOfChunksForBackup(clientId, backupFilePath, callback, asyncState);
        }
        
        private object[] OnEndGetNumberOfChunksForBackup(System.IAsyncResult result) {
            int retVal = this.EndGetNumberOfChunksForBackup(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNumberOfChunksForBackupCompleted(object state) {
            if ((this.GetNumberOfChunksForBackupCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNumberOfChunksForBackupCompleted(this, new GetNumberOfChunksForBackupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetNumberOfChunksForBackupAsync(System.Guid clientId, string backupFilePath) {
            this.GetNumberOfChunksForBackupAsync(clientId, backupFilePath, null);
        }
        
        /// <remarks/>
        public void GetNumberOfChunksForBackupAsync(System.Guid clientId, string backupFilePath, object userState) {
            if ((this.onBeginGetNumberOfChunksForBackupDelegate == null)) {
                this.onBeginGetNumberOfChunksForBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetNumberOfChunksForBackup);
            }
            if ((this.onEndGetNumberOfChunksForBackupDelegate == null)) {
                this.onEndGetNumberOfChunksForBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetNumberOfChunksForBackup);
            }
            if ((this.onGetNumberOfChunksForBackupCompletedDelegate == null)) {
                this.onGetNumberOfChunksForBackupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNumberOfChunksForBackupCompleted);
            }
            base.InvokeAsync(this.onBeginGetNumberOfChunksForBackupDelegate, new object[] {
                        clientId,
                        backupFilePath}, this.onEndGetNumberOfChunksForBackupDelegate, this.onGetNumberOfChunksForBackupCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBackupResponse PalPlusMachineWebserviceSoap.GetBackup(GetBackupRequest request) {
            return base.Channel.GetBackup(request);
        }
        
        /// <remarks/>
        public byte[] GetBackup(System.Guid clientId, string backupFilePath, int requestedChunk) {
            GetBackupRequest inValue = new GetBackupRequest();
            inValue.clientId = clientId;
            inValue.backupFilePath = backupFilePath;
            inValue.requestedChunk = requestedChunk;
            GetBackupResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetBackup(inValue);
            return retVal.GetBackupResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetBackup(GetBackupRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBackup(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBackup(System.Guid clientId, string backupFilePath, int requestedChunk, System.AsyncCallback callback, object asyncState) {
            GetBackupRequest inValue = new GetBackupRequest();
            inValue.clientId = clientId;
            inValue.backupFilePath = backupFilePath;
            inValue.requestedChunk = requestedChunk;
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetBackup(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBackupResponse PalPlusMachineWebserviceSoap.EndGetBackup(System.IAsyncResult result) {
            return base.Channel.EndGetBackup(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public byte[] EndGetBackup(System.IAsyncResult result) {
            GetBackupResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetBackup(result);
            return retVal.GetBackupResult;
        }
        
        private System.IAsyncResult OnBeginGetBackup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            string backupFilePath = ((string)(inValues[1]));
            int requestedChunk = ((int)(inValues[2]));
            return this.BeginGetBackup(clientId, backupFilePath, requestedChunk, callback, asyncState);
        }
        
        private object[] OnEndGetBackup(System.IAsyncResult result) {
            byte[] retVal = this.EndGetBackup(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBackupCompleted(object state) {
            if ((this.GetBackupCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBackupCompleted(this, new GetBackupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetBackupAsync(System.Guid clientId, string backupFilePath, int requestedChunk) {
            this.GetBackupAsync(clientId, backupFilePath, requestedChunk, null);
        }
        
        /// <remarks/>
        public void GetBackupAsync(System.Guid clientId, string backupFilePath, int requestedChunk, object userState) {
            if ((this.onBeginGetBackupDelegate == null)) {
                this.onBeginGetBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetBackup);
            }
            if ((this.onEndGetBackupDelegate == null)) {
                this.onEndGetBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetBackup);
            }
            if ((this.onGetBackupCompletedDelegate == null)) {
                this.onGetBackupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBackupCompleted);
            }
            base.InvokeAsync(this.onBeginGetBackupDelegate, new object[] {
                        clientId,
                        backupFilePath,
                        requestedChunk}, this.onEndGetBackupDelegate, this.onGetBackupCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void CreateDiagnosticsBackup(System.Guid clientId) {
            base.Channel.CreateDiagnosticsBackup(clientId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateDiagnosticsBackup(System.Guid clientId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateDiagnosticsBackup(clientId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCreateDiagnosticsBackup(System.IAsyncResult result) {
            base.Channel.EndCreateDiagnosticsBackup(result);
        }
        
        private System.IAsyncResult OnBeginCreateDiagnosticsBackup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            return this.BeginCreateDiagnosticsBackup(clientId, callback, asyncState);
        }
        
        private object[] OnEndCreateDiagnosticsBackup(System.IAsyncResult result) {
            this.EndCreateDiagnosticsBackup(result);
            return null;
        }
        
        private void OnCreateDiagnosticsBackupCompleted(object state) {
            if ((this.CreateDiagnosticsBackupCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateDiagnosticsBackupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateDiagnosticsBackupAsync(System.Guid clientId) {
            this.CreateDiagnosticsBackupAsync(clientId, null);
        }
        
        /// <remarks/>
        public void CreateDiagnosticsBackupAsync(System.Guid clientId, object userState) {
            if ((this.onBeginCreateDiagnosticsBackupDelegate == null)) {
                this.onBeginCreateDiagnosticsBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginCreateDiagnosticsBackup);
            }
            if ((this.onEndCreateDiagnosticsBackupDelegate == null)) {
                this.onEndCreateDiagnosticsBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndCreateDiagnosticsBackup);
            }
            if ((this.onCreateDiagnosticsBackupCompletedDelegate == null)) {
                this.onCreateDiagnosticsBackupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateDiagnosticsBackupCompleted);
            }
            base.InvokeAsync(this.onBeginCreateDiagnosticsBackupDelegate, new object[] {
                        clientId}, this.onEndCreateDiagnosticsBackupDelegate, this.onCreateDiagnosticsBackupCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void CreateUserBackup(System.Guid clientId, string comment) {
            base.Channel.CreateUserBackup(clientId, comment);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateUserBackup(System.Guid clientId, string comment, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateUserBackup(clientId, comment, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndCreateUserBackup(System.IAsyncResult result) {
            base.Channel.EndCreateUserBackup(result);
        }
        
        private System.IAsyncResult OnBeginCreateUserBackup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid clientId = ((System.Guid)(inValues[0]));
            string comment = ((string)(inValues[1]));
            return this.BeginCreateUserBackup(clientId, comment, callback, asyncState);
        }
        
        private object[] OnEndCreateUserBackup(System.IAsyncResult result) {
            this.EndCreateUserBackup(result);
            return null;
        }
        
        private void OnCreateUserBackupCompleted(object state) {
            if ((this.CreateUserBackupCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateUserBackupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateUserBackupAsync(System.Guid clientId, string comment) {
            this.CreateUserBackupAsync(clientId, comment, null);
        }
        
        /// <remarks/>
        public void CreateUserBackupAsync(System.Guid clientId, string comment, object userState) {
            if ((this.onBeginCreateUserBackupDelegate == null)) {
                this.onBeginCreateUserBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginCreateUserBackup);
            }
            if ((this.onEndCreateUserBackupDelegate == null)) {
                this.onEndCreateUserBackupDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndCreateUserBackup);
            }
            if ((this.onCreateUserBackupCompletedDelegate == null)) {
                this.onCreateUserBackupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateUserBackupCompleted);
            }
            base.InvokeAsync(this.onBeginCreateUserBackupDelegate, new object[] {
                        clientId,
                        comment}, this.onEndCreateUserBackupDelegate, this.onCreateUserBackupCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool IsBackupRunning() {
            return base.Channel.IsBackupRunning();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsBackupRunning(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsBackupRunning(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsBackupRunning(System.IAsyncResult result) {
            return base.Channel.EndIsBackupRunning(result);
        }
        
        private System.IAsyncResult OnBeginIsBackupRunning(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginIsBackupRunning(callback, asyncState);
        }
        
        private object[] OnEndIsBackupRunning(System.IAsyncResult result) {
            bool retVal = this.EndIsBackupRunning(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsBackupRunningCompleted(object state) {
            if ((this.IsBackupRunningCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.IsBackupRunningCompleted(this, new IsBackupRunningCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void IsBackupRunningAsync() {
            this.IsBackupRunningAsync(null);
        }
        
        /// <remarks/>
        public void IsBackupRunningAsync(object userState) {
            if ((this.onBeginIsBackupRunningDelegate == null)) {
                this.onBeginIsBackupRunningDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginIsBackupRunning);
            }
            if ((this.onEndIsBackupRunningDelegate == null)) {
                this.onEndIsBackupRunningDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndIsBackupRunning);
            }
            if ((this.onIsBackupRunningCompletedDelegate == null)) {
                this.onIsBackupRunningCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsBackupRunningCompleted);
            }
            base.InvokeAsync(this.onBeginIsBackupRunningDelegate, null, this.onEndIsBackupRunningDelegate, this.onIsBackupRunningCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBackupArchivesResponse PalPlusMachineWebserviceSoap.GetBackupArchives(GetBackupArchivesRequest request) {
            return base.Channel.GetBackupArchives(request);
        }
        
        /// <remarks/>
        public BackupArchiveType[] GetBackupArchives() {
            GetBackupArchivesRequest inValue = new GetBackupArchivesRequest();
            GetBackupArchivesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).GetBackupArchives(inValue);
            return retVal.GetBackupArchivesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PalPlusMachineWebserviceSoap.BeginGetBackupArchives(GetBackupArchivesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBackupArchives(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBackupArchives(System.AsyncCallback callback, object asyncState) {
            GetBackupArchivesRequest inValue = new GetBackupArchivesRequest();
            return ((PalPlusMachineWebserviceSoap)(this)).BeginGetBackupArchives(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBackupArchivesResponse PalPlusMachineWebserviceSoap.EndGetBackupArchives(System.IAsyncResult result) {
            return base.Channel.EndGetBackupArchives(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BackupArchiveType[] EndGetBackupArchives(System.IAsyncResult result) {
            GetBackupArchivesResponse retVal = ((PalPlusMachineWebserviceSoap)(this)).EndGetBackupArchives(result);
            return retVal.GetBackupArchivesResult;
        }
        
        private System.IAsyncResult OnBeginGetBackupArchives(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetBackupArchives(callback, asyncState);
        }
        
        private object[] OnEndGetBackupArchives(System.IAsyncResult result) {
            BackupArchiveType[] retVal = this.EndGetBackupArchives(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBackupArchivesCompleted(object state) {
            if ((this.GetBackupArchivesCompleted != null)) {
                System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBackupArchivesCompleted(this, new GetBackupArchivesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetBackupArchivesAsync() {
            this.GetBackupArchivesAsync(null);
        }
        
        /// <remarks/>
        public void GetBackupArchivesAsync(object userState) {
            if ((this.onBeginGetBackupArchivesDelegate == null)) {
                this.onBeginGetBackupArchivesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.BeginOperationDelegate(this.OnBeginGetBackupArchives);
            }
            if ((this.onEndGetBackupArchivesDelegate == null)) {
                this.onEndGetBackupArchivesDelegate = new System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>.EndOperationDelegate(this.OnEndGetBackupArchives);
            }
            if ((this.onGetBackupArchivesCompletedDelegate == null)) {
                this.onGetBackupArchivesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBackupArchivesCompleted);
            }
            base.InvokeAsync(this.onBeginGetBackupArchivesDelegate, null, this.onEndGetBackupArchivesDelegate, this.onGetBackupArchivesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void RestoreBackup(System.Guid clientId, string backupFilePath) {
            base.Channel.RestoreBackup(clientId, backupFilePath);
        }
    }
}
