// Stand-in for the accounting host's Excel report store (Sage.Accounting.ExcelReporting): workbooks kept in a
// folder per company under one base folder (the "ExcelBlobPath" setting, by default under the temp folder).
using System;
using System.Collections.Generic;
using System.IO;

namespace Sage.Accounting.ExcelReporting
{
    public static class ExcelDocumentManager
    {
        /// <summary>The base folder; a company's workbooks are in EXCEL_BLOB_PATH + company number.</summary>
        public static readonly string EXCEL_BLOB_PATH =
            Sage.Common.Utilities.ConfigurationHelper.GetString("ExcelBlobPath", Path.Combine(Path.GetTempPath(), "ExcelDocuments")) + Path.DirectorySeparatorChar;

        /// <summary>The workbooks installed for all companies.</summary>
        public static readonly string DEFAULT_EXCEL_BLOB_PATH = EXCEL_BLOB_PATH + "Default";

        private static readonly Dictionary<string, byte[]> _schemaCache = new Dictionary<string, byte[]>();

        public static void ClearSchemaCache()
        {
            lock (_schemaCache)
                _schemaCache.Clear();
        }

        public static void InstallExcelDocument(string sourceFile, string fileName)
        {
            Install(sourceFile, fileName, DEFAULT_EXCEL_BLOB_PATH);
        }

        public static void InstallExcelDocument(string sourceFile, string fileName, int companyNumber)
        {
            Install(sourceFile, fileName, EXCEL_BLOB_PATH + companyNumber);
        }

        private static void Install(string sourceFile, string fileName, string folder)
        {
            Directory.CreateDirectory(folder);
            File.Copy(sourceFile, Path.Combine(folder, Path.GetFileName(fileName)), true);
        }

        /// <param name="allCompanies">also delete the company copies</param>
        public static void DeleteExcelDocuments(List<string> fileNames, bool allCompanies)
        {
            if (!Directory.Exists(EXCEL_BLOB_PATH))
                return;
            foreach (string fileName in fileNames)
            {
                string name = Path.GetFileName(fileName);
                IEnumerable<string> folders = allCompanies
                    ? Directory.GetDirectories(EXCEL_BLOB_PATH)
                    : new[] { DEFAULT_EXCEL_BLOB_PATH };
                foreach (string folder in folders)
                {
                    string path = Path.Combine(folder, name);
                    if (File.Exists(path))
                        File.Delete(path);
                }
            }
        }
    }
}
