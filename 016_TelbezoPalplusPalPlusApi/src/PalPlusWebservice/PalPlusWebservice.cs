#pragma warning disable 1591

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public enum BackupArchiveTypeBackupType {
        
        /// <remarks/>
        User,
        
        /// <remarks/>
        Installation,
        
        /// <remarks/>
        External,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    [System.FlagsAttribute()]
    public enum AccessLevels {
        
        /// <remarks/>
        None = 1,
        
        /// <remarks/>
        LaboratoryAssistant = 2,
        
        /// <remarks/>
        LaboratorySupervisor = 4,
        
        /// <remarks/>
        ServiceTechnician = 8,
        
        /// <remarks/>
        All = 16,
        
        /// <remarks/>
        LaboratorySupervisorAndAbove = 32,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public enum MessageSeverity {
        
        /// <remarks/>
        ActivityConfirmation,
        
        /// <remarks/>
        Info,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public enum Notification {
        
        /// <remarks/>
        LockingUpdated,
        
        /// <remarks/>
        AbortRequested,
        
        /// <remarks/>
        StorageDeviceChanged,
        
        /// <remarks/>
        SettingsChanged,
        
        /// <remarks/>
        DisconnectRequested,
    }
}

#pragma warning restore 1591
