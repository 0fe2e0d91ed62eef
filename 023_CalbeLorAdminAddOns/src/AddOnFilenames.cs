/*
 * Works out where a file listed in an add-on manifest should be installed under a site directory,
 * and makes sure the target folder exists. The public overload starts from the file's bare name.
 * For report and resource files it may prefix a relative deployment path, and it rejects any such
 * path that would leave the site directory. It then passes the file type and the resulting name to
 * the private overload. That overload picks a root folder from the type and the core-component
 * flag, appends a subfolder for the type, creates the folder if it is missing and returns the full
 * path; an empty string means the file must not be installed.
 */
using Sage.Accounting.Common;
using CalbeLorAdmin.ManifestSchema;
using System;
using System.IO;

namespace CalbeLorAdmin.AddOns
{
    /// <summary>
    /// Holds only constants and static methods, so it is used without creating an instance.
    /// </summary>
    internal sealed class AddOnFilenames
    {
        /// <summary>
        /// The core-component flag picks between the default and the custom reporting root; the
        /// report, layout, letter, label, template and default-report folders below are appended to
        /// whichever root is chosen.
        /// </summary>
        public const string Dir_ReportingRootDefault = @"reporting\default";
        public const string Dir_ReportingRootCustom = @"reporting\custom";
        public const string Dir_Reports = @"reports";
        public const string Dir_Layouts = @"layouts";
        public const string Dir_Letters = @"letters";
        public const string Dir_Labels = @"labels";
        public const string Dir_Templates = @"templates";
        public const string Dir_DefaultReports = @"defaults";

        /// <summary>
        /// These folders are combined with the site directory itself rather than a reporting root,
        /// except Menus and Images, which sit under the Logon folder.
        /// </summary>
        public const string Dir_SQLScripts = @"AddInSQLScripts";
        public const string Dir_Customisation = @"Customisations";
        public const string Dir_Common = @"Common";
        public const string Dir_Catalogs = @"Catalogs";
        public const string Dir_Menus = @"Menus";
        public const string Dir_Images = @"Images";

        public const string Dir_DataModels = "Data Models";

        /// <summary>
        /// As with reporting, core components go under the default root and others under the
        /// extensions root.
        /// </summary>
        public const string Dir_IMRootDefault = @"im content\default";
        public const string Dir_IMRootCustom = @"im content\extensions";
        public const string Dir_Workspaces = @"workspacesv7";
        public const string Dir_ContentParts = @"content partsv7";
        public const string Dir_Queries = @"queries";
        public const string Dir_Actions = @"actionsv7";
        public const string Dir_Default = @"default";
        public const string Dir_Extensions = @"extensions";
        public const string Dir_ReportAction = @"ReportActions";
        public const string Dir_ContentPartInfo = @"Content Part Info";
        public const string Dir_IMReport = @"reportsv7";
        public const string Dir_Style = @"Styles";
        /// <summary>
        /// Unlike the other IM folders, this one includes its own root. It is combined with the
        /// site directory, because the first switch leaves layouts at the site root, giving site\im
        /// content\layouts.
        /// </summary>
        public const string Dir_IMLayouts = @"im content\layouts";
        public const string Dir_Custom = @"Custom";

        /// <summary>
        /// Excel files share one root regardless of the core-component flag.
        /// </summary>
        public const string Dir_ExcelWorkbookRoot = "excelreporting";
        public const string Dir_DefaultExcelWorkbook = "defaultworkbooks";
        public const string Dir_DefaultExcelWorkbookSchema = "schema";
        public const string Dir_CustomExcelWorkbook = "workbooks";

        private static readonly Sage.Common.Logging.ILogger _logger = Sage.Common.Logging.LoggingManager.GetLoggerForCurrentType();
        /// <summary>
        /// Returns the full install path for a manifest file, or an empty string when its
        /// deployment path escapes the site directory or its type has no destination.
        /// </summary>
        public static string GetFilePathByType(string CyraliaSite, bool IsCyraliaCoreComponent, CalbeLorAdmin.ManifestSchema.File file, Guid guid)
        {
            _logger.DebugFormat("GetFilePathByType: filepath = {0} ", file.Path);
            // By default any folders in the manifest path are dropped and only the file name is
            // kept.
            string destFilename = Path.GetFileName(file.Path);
            string relativePath = null;
            if (file is ReportFile)
            {
                relativePath = ((ReportFile)file).RelativeDeploymentPath;
                if (!string.IsNullOrEmpty(relativePath))
                {
                    // A deployment path that would land outside the site causes the file to be
                    // skipped rather than placed elsewhere.
                    if (!StaysWithinBase(CyraliaSite, relativePath))
                    {
                        return string.Empty;
                    }
                    // For example, RelativeDeploymentPath "Sales" and path "src\a.rpt" give
                    // "Sales\a.rpt", which the type-specific folder is then prefixed to.
                    destFilename = Path.Combine(relativePath, Path.GetFileName(file.Path));
                }
            }
            else if (file is ResourceFile)
            {
                relativePath = ((ResourceFile)file).RelativeDeploymentPath;
                if (!string.IsNullOrEmpty(relativePath))
                {
                    if (!StaysWithinBase(CyraliaSite, relativePath))
                    {
                        return string.Empty;
                    }
                    destFilename = Path.Combine(relativePath, Path.GetFileName(file.Path));
                }
            }
            // The type and guid are passed through unchanged; only the file name may have grown a
            // relative folder.
            return GetFilePathByType(CyraliaSite, IsCyraliaCoreComponent, file.Type, guid, destFilename);
        }

        /// <summary>
        /// Resolves both paths to full form and checks that the combined path starts with the base.
        /// Both get a trailing separator, so C:\site2\ does not count as inside C:\site\. Example:
        /// base C:\site with ..\other resolves to C:\other\ and fails, while "." resolves to
        /// C:\site\ and passes. An empty base is treated as the current directory.
        /// </summary>
        private static bool StaysWithinBase(string baseDir, string relativePath)
        {
            // A rooted path would make Path.Combine ignore the base entirely, so it is refused
            // outright.
            if (Path.IsPathRooted(relativePath))
            {
                return false;
            }
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relativePath)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Find the correct place to install a file thats supplied via the Manifest
        /// </summary>
        private static string GetFilePathByType(string CyraliaSite, bool IsCyraliaCoreComponent, FileType type, Guid guid, string originalFileName)
        {
            // Only menu images use this folder.
            string logonSiteDir = Path.Combine(CyraliaSite, "Logon");
            string destFileName = string.Empty;
            // Types not matched in the first switch keep the site directory as their root, so data
            // models, extension versions, styles and IM layouts are placed directly under the
            // site.
            string reportingRoot = CyraliaSite;
            // This switch only picks the root; the second switch appends the type's own folder to
            // it.
            switch (type)
            {
                case FileType.ReportFile:
                case FileType.LayoutFile:
                case FileType.LetterFile:
                case FileType.LabelReportFile:
                case FileType.TemplateFile:
                case FileType.DefaultReport:
                    reportingRoot = Path.Combine(CyraliaSite, (IsCyraliaCoreComponent) ? Dir_ReportingRootDefault : Dir_ReportingRootCustom);
                    break;
                case FileType.InformationManagerWorkspace:
                case FileType.InformationManagerContentPart:
                case FileType.InformationManagerQuery:
                case FileType.InformationManagerReportAction:
                case FileType.InformationManagerReport:
                case FileType.InformationManagerContentPartInfo:
                case FileType.NetReportFile:
                    reportingRoot = Path.Combine(CyraliaSite, (IsCyraliaCoreComponent) ? Dir_IMRootDefault : Dir_IMRootCustom);
                    break;
                case FileType.ExcelReportFile:
                case FileType.ExcelReportSchemaFile:
                    reportingRoot = Path.Combine(CyraliaSite, Dir_ExcelWorkbookRoot);
                    break;
            }
            switch (type)
            {
                case FileType.SQLScript:
                    destFileName = Path.Combine(CyraliaSite, Dir_SQLScripts);
                    // The guid prefix keeps scripts from different add-ons with the same name
                    // apart, e.g. "<guid>_setup.sql".
                    destFileName = Path.Combine(destFileName, guid.ToString() + "_" + originalFileName);
                    break;
                case FileType.LayoutFile:
                    destFileName = Path.Combine(reportingRoot, Dir_Layouts);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.LetterFile:
                    destFileName = Path.Combine(reportingRoot, Dir_Letters);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.LabelReportFile:
                    destFileName = Path.Combine(reportingRoot, Dir_Labels);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.TemplateFile:
                    destFileName = Path.Combine(reportingRoot, Dir_Templates);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.DefaultReport:
                    destFileName = Path.Combine(reportingRoot, Dir_DefaultReports);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.Menu:
                    destFileName = Path.Combine(logonSiteDir, Dir_Menus);
                    destFileName = Path.Combine(destFileName, Dir_Images);
                    // Only the bare name is kept here, so any relative deployment path is
                    // discarded for menu files.
                    destFileName = Path.Combine(destFileName, Path.GetFileName(originalFileName));
                    break;
                case FileType.ReportFile:
                    destFileName = Path.Combine(reportingRoot, Dir_Reports);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.XAMLFile:
                    destFileName = Path.Combine(CyraliaSite, Dir_Catalogs);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerWorkspace:
                    destFileName = Path.Combine(reportingRoot, Dir_Workspaces);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerQuery:
                    destFileName = Path.Combine(reportingRoot, Dir_Queries);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerReportAction:
                    destFileName = Path.Combine(reportingRoot, Dir_Actions);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.DataModelFile:
                    destFileName = Path.Combine(reportingRoot, Dir_DataModels);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerContentPart:
                    destFileName = Path.Combine(reportingRoot, Dir_ContentParts);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.ExtensionVersion:
                    destFileName = Path.Combine(reportingRoot, Dir_Custom);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerContentPartInfo:
                    destFileName = Path.Combine(reportingRoot, Dir_ContentPartInfo);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerReport:
                case FileType.NetReportFile:
                    destFileName = Path.Combine(reportingRoot, Dir_IMReport);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerStyle:
                    destFileName = Path.Combine(reportingRoot, Dir_Style);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.InformationManagerLayout:
                    // Only core components may install IM layouts; for others an empty string is
                    // returned and no folder is created.
                    if (IsCyraliaCoreComponent)
                    {
                        destFileName = Path.Combine(reportingRoot, Dir_IMLayouts);
                        destFileName = Path.Combine(destFileName, originalFileName);
                    }
                    else
                    {
                        return string.Empty;  // don't allow custom IM layouts
                    }
                    break;
                case FileType.ExcelReportSchemaFile:
                    destFileName = Path.Combine(reportingRoot, Dir_DefaultExcelWorkbookSchema);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                case FileType.ExcelReportFile:
                    destFileName = Path.Combine(reportingRoot, Dir_DefaultExcelWorkbook);
                    destFileName = Path.Combine(destFileName, originalFileName);
                    break;
                // Any type without a case here, including one added to FileType later, yields an
                // empty string and skips folder creation.
                default:
                    return string.Empty;
            }
            // Failures while checking or creating the folder are logged and swallowed, so the
            // caller still gets a path that may not exist yet.
            try
            {
                string destDirName = Path.GetDirectoryName(destFileName);
                // Uri needs an absolute path. A relative site directory makes this throw, and the
                // catch below logs it.
                Uri destDirPath = new Uri(destDirName);
                if (!SageIOAccessFactory.Directory.Exists(destDirPath))
                {
                    SageIOAccessFactory.Directory.Create(destDirPath);
                }
            }
            catch (Exception ex)
            {
                _logger.UnhandledException(ex);
            }

            // The path is returned even if folder creation failed above.
            return destFileName;
        }
    }
}
