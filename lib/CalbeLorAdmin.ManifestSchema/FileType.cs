namespace CalbeLorAdmin.ManifestSchema
{
    /// <summary>
    /// Type of a file in a package. It holds every name of the component schema's FileType, as
    /// the generator converts one into the other by name, and the package's own kinds after them.
    /// </summary>
    public enum FileType
    {
        FormCustomisation,
        FormScript,
        MenuDifferentialFile,
        ClientSideAssembly,
        ReportFile,
        Resource,
        DBScript,
        MenuIcon,
        LayoutFile,
        LetterFile,
        ObjectStoreFile,
        XmlReportFile,
        WorkspaceFile,
        ContentPartFile,
        QueryFile,
        ActionFile,
        DataModelAssembly,
        DataModelExtension,
        ReportAction,
        ContentPartInfo,
        IMReport,
        Style,
        LabelFile,
        ServerSideAssembly,
        UniversalAssembly,
        WorkspaceLayout,
        MessagingExtension,
        ReportTemplate,
        DefaultReport,
        ExcelWorkbookSchemaFile,
        ExcelWorkbook,
        JavaScript,
        StyleSheet,
        TaskPane,
        ParameterList,
        SettingsFile,
        Report,
        CustomisationManifest,
        ExtensionFile,
        /// <summary>The add-on's manifest itself.</summary>
        Manifest,
        /// <summary>A menu file.</summary>
        Menu,
        /// <summary>The menu recorder's changes (Menu.diff): the component schema's MenuDifferentialFile.</summary>
        MenuDiff = MenuDifferentialFile
    }
}
