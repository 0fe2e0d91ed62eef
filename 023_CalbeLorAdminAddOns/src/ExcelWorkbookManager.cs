using System;
using System.IO;
using System.Linq;
using Sage.Accounting.ExcelReporting;
using Sage.Common.Logging;
using Sage.IO;

namespace CalbeLorAdmin.AddOns
{
    /// <summary>
    /// This class provides APIs to handle excel workbook folder for a given company.
    /// </summary>
  
    public static class ExcelWorkbookManager
    {
        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
        
        /// <summary>
        /// This method copies the excel workbook from default folder to given company folder.
        /// </summary>
        /// <param name="companyNumber">company number</param>
        /// <param name="companyName">company name</param>
        public static void CopyForCompany(int companyNumber, string companyName)
        {
            try
            {
                _logger.InfoFormat("CopyForCompany: Prepare excel workbook for company : {0}({1})", companyName, companyNumber);

                var files = SageIOFactory.Directory.ListFiles(new Uri(ExcelDocumentManager.DEFAULT_EXCEL_BLOB_PATH));

                // Entries without a Uri are skipped, since a file name and a target path cannot be
                // built for them.
                foreach (var file in files.Where(fi=> fi.Uri != null))
                {
                    string filename = string.Empty;
                    try
                    {
                        filename = Path.GetFileName(file.Uri.OriginalString);
                        // The folder is the base path with the company number appended, e.g.
                        // company 7 gives EXCEL_BLOB_PATH + "7"; DeleteForCompany must build the
                        // same path.
                        string uri = Path.Combine(ExcelDocumentManager.EXCEL_BLOB_PATH + companyNumber, filename);
                        SageIOFactory.File.Copy(file.Uri, new Uri(uri));
                    }
                    catch (Exception e)
                    {
                        _logger.ErrorFormat("CopyForCompany: Error copying excel workbook {0}. {1}",  filename, e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.WarnFormat("CopyForCompany: Unable to setup excel workbooks for company : {0}({1}). {2}", companyName, companyNumber, e.Message);
            }
        }

        /// <summary>
        /// This method deletes the excel workbook under given company folder.
        /// </summary>
        /// <param name="companyNumber">company number</param>
        /// <param name="companyName">company name</param>
        public static void DeleteForCompany(int companyNumber, string companyName)
        {
            try
            {
                _logger.InfoFormat("DeleteForCompany: Deleting excel workbook for company : {0}({1})", companyName, companyNumber);
                string folder = ExcelDocumentManager.EXCEL_BLOB_PATH + companyNumber;
                SageIOFactory.Directory.Delete(new Uri(folder));
            }
            catch (Exception e)
            {
                _logger.ErrorFormat("DeleteForCompany: Error delete excel workbooks for company: {0}({1}). {2}", companyName, companyNumber, e.Message);
            }
        }
    }
}
