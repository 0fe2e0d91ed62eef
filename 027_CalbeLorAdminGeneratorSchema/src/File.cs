/*
 * Describes one file to deploy: its source Path, its FileType and an optional
 * RelativeDeploymentPath, all serialized as attributes. StoragePath builds a relative storage path
 * by keeping only the file name from Path and prefixing a folder that the private sub-folder
 * helpers choose by type. Equal compares these three values plus the runtime type, so a
 * ModelExtensionFile never equals a plain File. ValidateComponent uses file name,
 * RelativeDeploymentPath and Type together as the key that must be unique.
 */
using System.Xml.Serialization;
using System.IO;


namespace CalbeLorAdmin.GeneratorSchema
{
    /// <summary>
    /// Because this class is named File, code in this namespace must write System.IO.File in full
    /// to reach the IO class, as ValidateComponent does.
    /// </summary>
    [XmlType("File")]
    [System.Serializable()]
    public class File
    {
        #region Protected Data Members
        /// <summary>
        /// These fields are protected so that ModelExtensionFile can reach the same backing fields.
        /// </summary>
        protected string _Path;
        protected string _RelativeDeploymentPath;
        /// <summary>
        /// Holds FileType 0, FormCustomisation, until it is set; StoragePath has no case for that
        /// type, so it returns the bare file name.
        /// </summary>
        protected FileType _Type;
        #endregion

        #region Properties
        [XmlAttribute("Path")]
        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
            }
        }

 

        [XmlAttribute("RelativeDeploymentPath")]
        public string RelativeDeploymentPath
        {
            get
            {
                return _RelativeDeploymentPath;
            }
            set
            {
                _RelativeDeploymentPath = value;
            }

        }


        [XmlAttribute("Type")]
        public FileType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }

        }
        #endregion

        #region Constructors
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; it then sets each property from
        /// its attribute.
        /// </summary>
        public File()
        {
        }

        /// <summary>
        /// Leaves RelativeDeploymentPath null, which GetReportSubFolder treats the same as empty.
        /// </summary>
        public File(string path, FileType type)
        {
            _Path = path;
            _Type = type;
        }
        #endregion


        #region Methods
        /// <summary>
        /// file must not be null, because GetType is called on it first. An instance of a subclass
        /// compared with its base, or the reverse, returns false before any field is read.
        /// </summary>
        public virtual bool Equal(File file)
        {
            // Early out
            if (file.GetType() != this.GetType())
                return false;
            // string != is an ordinal, case-sensitive test, so paths that differ only in letter
            // case or separator style count as different.
            if (file.Path != Path ||
                file.Type != Type ||
                file.RelativeDeploymentPath != RelativeDeploymentPath)
                return false;

            return true;
        }

        /// <summary>
        /// Generate the relative path for the file. This is the upgrade specific folders
        /// </summary>
        public string StoragePath
        {
            // Example: Path C:\src\Sales.rpt with Type ReportFile and an empty
            // RelativeDeploymentPath gives Reporting\Report\Sales.rpt on Windows; with
            // RelativeDeploymentPath Sub it gives Reporting\Report\Sub\Sales.rpt. Types with no
            // case below return only the file name, and RelativeDeploymentPath is used only for
            // the report types.
            get
            {
                // GetFileName drops every directory, so files with the same name from different
                // source folders get the same storage path. A null Path gives null, which
                // Path.Combine then rejects for any mapped type.
                string strResult = System.IO.Path.GetFileName(_Path);

                switch (_Type)
                {
                    case FileType.WorkspaceFile:
                    case FileType.ContentPartFile:
                    case FileType.QueryFile:
                    case FileType.ActionFile:
                    case FileType.IMReport:
                    case FileType.WorkspaceLayout:
                        strResult = System.IO.Path.Combine(GetWorkspaceSubFolder(_Type), strResult);
                        break;

                    case FileType.ReportFile:
                    case FileType.LayoutFile:
                    case FileType.LetterFile:
                    case FileType.LabelFile:
                    case FileType.ReportTemplate:
                    case FileType.DefaultReport:
						strResult = System.IO.Path.Combine(GetReportSubFolder(_Type), strResult);
						break;
                    case FileType.ClientSideAssembly:
                    case FileType.ServerSideAssembly:
                    case FileType.UniversalAssembly:
						strResult = System.IO.Path.Combine(GetAssemblySubFolder(_Type), strResult);
						break;
                    case FileType.ExcelWorkbookSchemaFile:
                    case FileType.ExcelWorkbook:
                        strResult = System.IO.Path.Combine(GetExcelWorkbookSubFolder(_Type), strResult);
                        break;
                    case FileType.JavaScript:
						strResult = System.IO.Path.Combine(GetJavaScriptSubFolder(_Type), strResult);
						break;
                    case FileType.StyleSheet:
						strResult = System.IO.Path.Combine(GetStyleSheetSubFolder(_Type), strResult);
						break;
				}

				return strResult;
			}
		}


		#region Folders

		/// <summary>
        /// Get the workspace subfolder
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private string GetWorkspaceSubFolder(FileType fileType)
        {
            // IMReport goes under Workspaces\Report, not under Reporting. A type with no case here
            // returns just Workspaces.
            string strFolder = "Workspaces";
            
            switch (fileType)
            {
                case FileType.WorkspaceFile:
                    strFolder = System.IO.Path.Combine(strFolder, "Workspace");
                    break;

                case FileType.ContentPartFile:
                    strFolder = System.IO.Path.Combine(strFolder, "ContentPart");
                    break;

                case FileType.QueryFile:
                    strFolder = System.IO.Path.Combine(strFolder, "Query");
                    break;

                case FileType.IMReport:
                    strFolder = System.IO.Path.Combine(strFolder, "Report");
                    break;

                case FileType.ActionFile:
                    strFolder = System.IO.Path.Combine(strFolder, "Action");
                    break;

                case FileType.WorkspaceLayout:
                    strFolder = System.IO.Path.Combine(strFolder, "Layout");
                    break;
            }

            return (strFolder);
        }

        /// <summary>
        /// Get the report subfolder
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private string GetReportSubFolder(FileType fileType)
        {
            // Example: LetterFile gives Reporting\Letter, and any RelativeDeploymentPath is then
            // appended after that type folder.
            string strFolder = "Reporting";
            switch (fileType)
            {
                case FileType.ReportFile:
                    strFolder = System.IO.Path.Combine(strFolder, "Report");
                    break;

                case FileType.LayoutFile:
                    strFolder = System.IO.Path.Combine(strFolder, "Layout");
                    break;

                case FileType.LetterFile:
                    strFolder = System.IO.Path.Combine(strFolder, "Letter");
                    break;

                case FileType.LabelFile:
                    strFolder = System.IO.Path.Combine(strFolder, "Label");
                    break;

                case FileType.ReportTemplate:
                    strFolder = System.IO.Path.Combine(strFolder, "Template");
                    break;

                case FileType.DefaultReport:
                    strFolder = System.IO.Path.Combine(strFolder, "Defaults");
                    break;
            }

            // In certain cases we want to reuse the relative deployment path even in here.
            if (!string.IsNullOrEmpty(this.RelativeDeploymentPath))
            {
                // If RelativeDeploymentPath is rooted, Path.Combine returns it alone and the
                // Reporting prefix is lost.
                strFolder = System.IO.Path.Combine(strFolder, RelativeDeploymentPath);
            }

            return (strFolder);
        }


        /// <summary>
        /// Get the Assembly subfolder
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private string GetAssemblySubFolder(FileType fileType)
        {
            // ClientSideAssembly, ServerSideAssembly and UniversalAssembly map to
            // Assemblies\Client, Assemblies\Server and Assemblies\Both.
            string strFolder = "Assemblies";
            switch (fileType)
            {
                case FileType.ClientSideAssembly:
                    strFolder = System.IO.Path.Combine(strFolder, "Client");
                    break;

                case FileType.ServerSideAssembly:
                    strFolder = System.IO.Path.Combine(strFolder, "Server");
                    break;

                case FileType.UniversalAssembly:
                    strFolder = System.IO.Path.Combine(strFolder, "Both");
                    break;
            }

            return (strFolder);
        }


        /// <summary>
        /// Get the JavaScript subfolder, which is js
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private string GetJavaScriptSubFolder(FileType fileType)
        {
            // fileType is ignored, so every JavaScript file lands directly in Js, just as every
            // StyleSheet lands in Css below.
            return ("Js");
        }


        /// <summary>
        /// Get the Stylesheet subfolder, which is css
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private string GetStyleSheetSubFolder(FileType fileType)
        {
            return ("Css");
        }


        /// <summary>
        /// Get the excel workbook sub folder
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        private string GetExcelWorkbookSubFolder(FileType fileType)
        {
			// Example: ExcelWorkbook gives excelreporting\defaultworkbooks, and
			// ExcelWorkbookSchemaFile gives excelreporting\schema.
			string strFolder = "excelreporting";
            switch (fileType)
            {
                case FileType.ExcelWorkbook:
                    strFolder = System.IO.Path.Combine(strFolder, "defaultworkbooks");
                    break;

                case FileType.ExcelWorkbookSchemaFile:
                    strFolder = System.IO.Path.Combine(strFolder, "schema");
                    break;
            }

            return (strFolder);
        }


        #endregion
        #endregion

    }
}
