// Stand-in for the accounting host's Sage.Common.Contracts.TargetType: the kinds of target a feature
// launches, with the names the admin parts use. Stored as its number in the targets table
// (a workspace target is written as 4).
namespace Sage.Common.Contracts
{
    public enum TargetType
    {
        NotUsed = 0,
        Form = 1,
        Report = 2,
        AppToRun = 3,
        Workspace = 4,
        StubLauncher = 5,
        ExternalApp = 6,
        ReportViewerByType = 7,
        GenericEnquiry = 8,
        Url = 9,
        Dashboard = 10,
        DataForm = 11,
        FormLetter = 12,
        FormsPage = 13,
        XmlPrint = 14
    }
}
