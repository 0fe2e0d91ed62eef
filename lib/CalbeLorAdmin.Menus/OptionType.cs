namespace CalbeLorAdmin.Menus
{
    /// <summary>
    /// What a recorded menu option is: System a folder, Manual an entry with no target, Other any
    /// other entry; the rest are the target kinds (Sage.Common.Contracts.TargetType) under the same
    /// names, as targets are converted to options by name.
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
