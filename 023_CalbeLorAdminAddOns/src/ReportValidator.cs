/*
 * Checks whether a report file loads through the reporting engine, and reports success as a
 * boolean instead of an exception. Deriving from MarshalByRefObject lets callers use it through a
 * proxy across an application domain boundary.
 */
using Sage.Accounting.Reporting;
using Sage.Common.Logging;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;
using System;

namespace CalbeLorAdmin.AddOns
{
  public class ReportValidator : System.MarshalByRefObject
  {
    public ReportValidator()
    {
      try
      {
        // A registration failure is only logged, so the object is still created; later loads may
        // then fail and return false.
        Sage.Accounting.Reporting.Globals.RegisterReportDesigner();
      }
      catch (Exception ex)
      {
        _logger.ErrorFormat("ReportValidator failed to register with RD: {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Validates a file at the path <paramref name="fileName"/> and returns whether the report loads ok
    /// </summary>
    /// <param name="fileName">The report file name to validate</param>
    /// <returns>true if report load is ok, false otherwise.</returns>
    public bool ValidateReport(String fileName)
    {
      IReport report = null;

      try
      {
        //This will throw if the resource at the path isn't a valid report
        report = ReportFile.LoadFile(fileName);
      }
      catch (Exception ex)
      {
        _logger.ErrorFormat("ReportValidator failed to validate report: {0}", ex.ToString());
      }

      // False covers both a load that throws and one that returns null.
      return report != null;
    }


    private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

  }

}
