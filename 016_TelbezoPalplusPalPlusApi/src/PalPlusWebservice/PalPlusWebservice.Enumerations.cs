namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    using System.Xml.Serialization;


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum RobotAxis
    {
        
        X,
        
        Y,
        
        Z,
        
        V,
        
        W,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum RobotPart
    {
        
        None,
        
        Head,
        
        Tool,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.FlagsAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum RobotResources
    {
        
        None = 1,
        
        LeftHead = 2,
        
        RightHead = 4,
        
        Maintenance = 8,
        
        TerminalStop = 16,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum StackDrawerMagnetPlateLocation
    {
        
        RightHandSide,
        
        LeftHandSide,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum StateDescriptionTypeActivityExecutorStateState
    {
        
        Off,
        
        Idle,
        
        ActivityRunning,
        
        ActivityWaiting,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum StateDescriptionTypeMachineOperationState
    {
        
        ActivityExecution,
        
        OperationSetup,
        
        BackupRestore,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum StateDescriptionTypeReservationMode
    {
        
        Shared,
        
        Exclusive,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum SystemMessageSeverity
    {
        
        Error,
        
        Warning,
        
        Info,
        
        ActivityConfirmation,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum TeachingMode
    {
        
        Axes,
        
        Released,
        
        PenetrationDepth,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [System.FlagsAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    public enum ParameterFragment
    {
        
        None = 1,
        
        MemoryRead = 2,
        
        HardwareRead = 4,
        
        All = 8,
    }
}
