using System;
using System.Xml.Serialization;
using System.Reflection;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.GeneratorSchema
{
    /// <summary>
    /// Type of the files that can be deployed.
    /// </summary>
    [System.Serializable()]
    public enum FileType
    {
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        FormCustomisation = 0,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        FormScript,
        /// <summary>
        /// Valid extension: .MenuDiff
        /// </summary>
        MenuDifferentialFile,
        /// <summary>
        /// Valid extension: .dll
        /// </summary>
        ClientSideAssembly,
        /// <summary>
        /// Valid extension: .rpt
        /// </summary>
        ReportFile,
        /// <summary>
        /// Valid extension: .resx
        /// </summary>
        Resource,
        /// <summary>
        /// Valid extension: .bin
        /// </summary>
        DBScript,
        /// <summary>
        /// Valid extension: .png, .ico or .jpg, must be 16X16 pixels.
        /// </summary>
        MenuIcon,
        /// <summary>
        /// Valid extension: .lyt
        /// </summary>
        LayoutFile,
        /// <summary>
        /// Valid extension: .ltr
        /// </summary>
        LetterFile,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        ObjectStoreFile,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        XmlReportFile,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        WorkspaceFile,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        ContentPartFile,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        QueryFile,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        ActionFile,
        /// <summary>
        /// Valid extension: .dll
        /// </summary>
        DataModelAssembly,
        /// <summary>
        /// Valid extension: .csx
        /// </summary>
        DataModelExtension,
        /// <summary>
        /// Valid extension: .lyt
        /// </summary>
        ReportAction,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        ContentPartInfo,
        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        IMReport,
        /// <summary>
        /// Valid extension: .sty
        /// </summary>
        Style,

        /// <summary>
        /// Valid extension: .lbl
        /// </summary>
        LabelFile,

        /// <summary>
        /// Sage ERP Server side only Assembly.
        /// Valid extension: .dll
        /// </summary>
        ServerSideAssembly,

        /// <summary>
        /// Unified Assembly, Valid Server and Client side Assembly.
        /// Valid extension: .dll
        /// </summary>
        UniversalAssembly,

        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        WorkspaceLayout,

        /// <summary>
        /// Valid extension: .zip
        /// </summary>
        MessagingExtension,

        /// <summary>
        /// Valid extension: .frx
        /// </summary>
        ReportTemplate,

        /// <summary>
        /// Valid extension: .frx
        /// </summary>
        DefaultReport,

        /// <summary>
        /// Valid extension: .xml
        /// </summary>
        ExcelWorkbookSchemaFile,

        /// <summary>
        /// Valid extension: .xlsx
        /// </summary>
        ExcelWorkbook,

        /// <summary>
        /// Valid extension: .js
        /// </summary>
        JavaScript,

        /// <summary>
        /// Valid extension: .css
        /// </summary>
        StyleSheet,

        /// <summary>
        /// No longer packaged: CreatePackageCommand logs and skips these three.
        /// </summary>
        TaskPane,
        ParameterList,
        SettingsFile,

        /// <summary>
        /// A report deployed with its RelativeDeploymentPath.
        /// </summary>
        Report,

        /// <summary>
        /// Valid extension: .dll (a compiled model)
        /// </summary>
        CustomisationManifest,

        /// <summary>
        /// Valid extension: .xml (object store extension)
        /// </summary>
        ExtensionFile,

        /// <summary>
        /// The installer's (023) and wizard's (024) file types, named as in the manifest's FileType.
        /// </summary>
        ActionPane,
        AddInEXEFile,
        AddInFile,
        BACFile,
        BAOFile,
        BEQueryTemplateFile,
        BusinessObject,
        BusinessRule,
        BusinessRuleAssemblyFile,
        BusinessRuleInstallerFile,
        ClientApplication,
        ClientAssembly,
        ClientControl,
        ClientWorkflow,
        CommonLibraryFile,
        CompDBFile,
        Concrete_Assembly,
        Concrete_Wiring,
        CustomAssembly,
        Data,
        DataModelFile,
        Database,
        ECommerceFile,
        EventSchedulerRegistrationFile,
        ExcelDocumentFile,
        ExcelReportFile,
        ExcelReportSchemaFile,
        Executable,
        Extension,
        ExtensionVersion,
        FormBuilderFile,
        FormDefinition,
        Generic,
        Help,
        InformationManagerContentPart,
        InformationManagerContentPartInfo,
        InformationManagerLayout,
        InformationManagerQuery,
        InformationManagerReport,
        InformationManagerReportAction,
        InformationManagerStyle,
        InformationManagerWorkspace,
        JobRestrictionsFile,
        LabelReportFile,
        Localisation,
        MenuSetupFile,
        MessageInitiators,
        ModelExtension,
        NetReportFile,
        ObjectStore,
        Reporting,
        SQLScript,
        SdataTemplate,
        Sdmx,
        Source,
        SummaryDashboard,
        SupportAssembly,
        SysDBFile,
        SystemAccountingDescriptors,
        TemplateFile,
        ViewDesignerLayout,
        VisibilityDefinition,
        WorkflowFile,
        Workspace,
        XAMLFile,
        dotNet,
    }
}
