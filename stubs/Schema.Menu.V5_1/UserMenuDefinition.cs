// Stand-in for the accounting host's menu file (Schema.Menu.V5_1): the classes XmlSerializer reads
// a user menu document into. A document is a UserMenuDefinition whose Options hold MenuOption
// elements, each with its own Options and Parameters:
//   <UserMenuDefinition><Options><MenuOption Guid=".." Name=".." Icon=".." Type="System">
//     <Parameters><Parameter Type="Dashboard" Value=".." /></Parameters><Options>..</Options>
//   </MenuOption></Options></UserMenuDefinition>
using System.Xml.Serialization;

namespace Schema.Menu.V5_1
{
    [XmlRoot("UserMenuDefinition")]
    public class UserMenuDefinition
    {
        public MenuOption[] Options { get; set; }
    }

    public partial class MenuOption
    {
        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Icon { get; set; }

        [XmlAttribute]
        public OptionType Type { get; set; }

        /// <summary>The target an item opens; folders have none.</summary>
        [XmlAttribute]
        public string FeatureTargetGUID { get; set; }

        public Parameter[] Parameters { get; set; }

        public MenuOption[] Options { get; set; }
    }

    public class Parameter
    {
        [XmlAttribute]
        public ParameterType Type { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    public enum ParameterType
    {
        Dashboard
    }

    /// <summary>
    /// What a menu option is: a System option is a folder, Manual an entry made by hand, Other any
    /// other entry; the rest name the kind of target an entry opens.
    /// </summary>
    public enum OptionType
    {
        System,
        Manual,
        Other,
        NotUsed,
        Form,
        Report,
        AppToRun,
        Workspace,
        StubLauncher,
        ExternalApp,
        ReportViewerByType,
        GenericEnquiry,
        Url,
        Dashboard,
        DataForm,
        FormLetter,
        FormsPage,
        XmlPrint
    }
}
