namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SchedulerSettingsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int bufferTimeField;
        
        private string accessModeField;

        private bool resetRobotWhenGoingIdleField;

        private bool automaticResetOnAbortField;

        private bool automaticResetOnErrorField;

        private string errorReactionModeField;

        private string scriptSyntaxVersionField;

        private long maximumScriptSizeField;

        private bool enableDebugInExecutionLogField;

        private bool enableDebugInExecutionLogFieldSpecified;

        private bool disableTerminalStopDuringRunField;

        private bool disableTerminalStopDuringRunFieldSpecified;

        private string valueField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bufferTime {
            get {
                return this.bufferTimeField;
            }
            set {
                this.bufferTimeField = value;
                this.RaisePropertyChanged("bufferTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string accessMode {
            get {
                return this.accessModeField;
            }
            set {
                this.accessModeField = value;
                this.RaisePropertyChanged("accessMode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool resetRobotWhenGoingIdle {
            get {
                return this.resetRobotWhenGoingIdleField;
            }
            set {
                this.resetRobotWhenGoingIdleField = value;
                this.RaisePropertyChanged("resetRobotWhenGoingIdle");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool automaticResetOnAbort {
            get {
                return this.automaticResetOnAbortField;
            }
            set {
                this.automaticResetOnAbortField = value;
                this.RaisePropertyChanged("automaticResetOnAbort");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool automaticResetOnError {
            get {
                return this.automaticResetOnErrorField;
            }
            set {
                this.automaticResetOnErrorField = value;
                this.RaisePropertyChanged("automaticResetOnError");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string errorReactionMode {
            get {
                return this.errorReactionModeField;
            }
            set {
                this.errorReactionModeField = value;
                this.RaisePropertyChanged("errorReactionMode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string scriptSyntaxVersion {
            get {
                return this.scriptSyntaxVersionField;
            }
            set {
                this.scriptSyntaxVersionField = value;
                this.RaisePropertyChanged("scriptSyntaxVersion");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maximumScriptSize {
            get {
                return this.maximumScriptSizeField;
            }
            set {
                this.maximumScriptSizeField = value;
                this.RaisePropertyChanged("maximumScriptSize");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enableDebugInExecutionLog {
            get {
                return this.enableDebugInExecutionLogField;
            }
            set {
                this.enableDebugInExecutionLogField = value;
                this.RaisePropertyChanged("enableDebugInExecutionLog");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableDebugInExecutionLogSpecified {
            get {
                return this.enableDebugInExecutionLogFieldSpecified;
            }
            set {
                this.enableDebugInExecutionLogFieldSpecified = value;
                this.RaisePropertyChanged("enableDebugInExecutionLogSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool disableTerminalStopDuringRun {
            get {
                return this.disableTerminalStopDuringRunField;
            }
            set {
                this.disableTerminalStopDuringRunField = value;
                this.RaisePropertyChanged("disableTerminalStopDuringRun");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disableTerminalStopDuringRunSpecified {
            get {
                return this.disableTerminalStopDuringRunFieldSpecified;
            }
            set {
                this.disableTerminalStopDuringRunFieldSpecified = value;
                this.RaisePropertyChanged("disableTerminalStopDuringRunSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }

        #region INotifyPropertyChanged implementation
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(this.propertyChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(this.propertyChanged, value);
            }
        }

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion INotifyPropertyChanged implementation
    }
    
    /// <remarks/>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    [DesignerCategory("code")]
    public partial class SampleExecutionInformationType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string clientIdField;

        private string sampleIdField;
        
        private string valueField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
                this.RaisePropertyChanged("clientId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sampleId {
            get {
                return this.sampleIdField;
            }
            set {
                this.sampleIdField = value;
                this.RaisePropertyChanged("sampleId");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }

        #region INotifyPropertyChanged implementation
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(this.propertyChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(this.propertyChanged, value);
            }
        }

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion INotifyPropertyChanged implementation
    }

}
