// Message contracts and settings members that the client and the factories use and no piece of
// the generated code defined.
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectDescriptions", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectDescriptionsRequest {
    }

    /// <remarks/>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetActivityExecutionModeResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class SetActivityExecutionMode1 {
    }

    /// <summary>The device, culture and time zone settings that DataObjectFactory and XmlObjectFactory copy.</summary>
    public partial class SystemSettingsType {
        [XmlAttribute()]
        public string deviceName { get; set; }

        [XmlAttribute()]
        public string timeZone { get; set; }

        [XmlAttribute()]
        public string culture { get; set; }

        [XmlAttribute()]
        public string uiCulture { get; set; }
    }

    /// <summary>The archive members that DataObjectFactory.CreateBackupArchive reads.</summary>
    public partial class BackupArchiveType {
        [XmlAttribute()]
        public BackupArchiveTypeBackupType backupType { get; set; }

        [XmlAttribute()]
        public string filename { get; set; }

        [XmlAttribute()]
        public System.DateTime created { get; set; }

        [XmlAttribute()]
        public string comment { get; set; }

        [XmlAttribute()]
        public string version { get; set; }
    }
}
