/*
 * Mediates between a bulk-creation view and a company model. Initialize gives the view three
 * columns, and CreateCompanies creates companies one after another on a BackgroundWorker. The
 * background loop reaches the view only through progress reports, each carrying either a status
 * string or a CompanyInfo per finished company. The completion handler then reports error,
 * cancellation or success.
 */
namespace CalbeLorAdmin.MMCSnapIn.Controllers
{
  using System;
  using System.ComponentModel;
  using System.Linq;

  using CalbeLorAdmin.MMCSnapIn.Interfaces;
  using CalbeLorAdmin.MMCSnapIn.Models;

  using log4net;

  public class CompanyBulkCreationController
  {
    public CompanyBulkCreationController(ICompanyBulkCreationView view, ICompanyBulkCreationModel model)
    {
      View = view;
      Model = model;
    }

    public void Initialize()
    {
      var columns = new[]
      {
        new ColumnDescriptor
        {
          Title = "Name",
          Width = 300
        },
        new ColumnDescriptor
        {
          Title = "ID",
          Width = 100
        },
        new ColumnDescriptor
        {
          Title = "Time",
          Width = 300
        }
      }.ToList();
      View.InitializeColumns(columns);
    }

    private ICompanyBulkCreationView View { get; set; }

    private ICompanyBulkCreationModel Model { get; set; }

    public void CreateCompanies(int count)
    {
      var worker = new BackgroundWorker();
      worker.WorkerReportsProgress = true;

      worker.DoWork += (sender, args) =>
      {
        var w = sender as BackgroundWorker;
        w.ReportProgress(0, "Starting Process");

        for (var i = 0; i < count; i++)
        {
          var startingTime = DateTime.Now;
          // For i = 0 with a long time string of 14:05:09, the name is Company_1_14_05_09; the
          // exact text follows the current culture's time format.
          var companyName = String.Format("Company_{0}_{1}", (i + 1), startingTime.ToLongTimeString().Replace(":", "_"));

          CreateCompany(companyName, w);

          var endingTime = DateTime.Now;
          // DbKey is the 1-based loop counter, not a key from the model, and Duration covers only
          // the CreateCompany call.
          var companyInfo = new CompanyInfo
          {
            Name = companyName,
            DbKey = i + 1,
            Duration = endingTime - startingTime
          };

          w.ReportProgress(0, companyInfo);
        }
      };

      worker.ProgressChanged += (sender, args) =>
      {
        if (args.UserState != null)
        {
          // UserState is either a CompanyInfo or a status string; a failed cast sends strings to
          // ShowInformation.
          try
          {
            var result = (CompanyInfo)args.UserState;
            View.CompanyCreated(result);
          }
          catch (InvalidCastException)
          {
            var info = args.UserState.ToString();
            View.ShowInformation(info);
          }
        }
      };

      worker.RunWorkerCompleted += (sender, args) =>
      {
        // An exception thrown by the model inside DoWork ends the loop and arrives here as
        // args.Error.
        if (args.Error != null)
        {
          View.ShowError(args.Error.Message);
        }
        else if (args.Cancelled)
        {
          View.ShowCancelled();
        }
        else
        {
          View.ShowComplete();
        }
      };

      worker.RunWorkerAsync();
    }

    private void CreateCompany(string companyName, BackgroundWorker worker)
    {
      EventHandler startingCreation = (sender, args) =>
      {
        worker.ReportProgress(0, "Starting creation for company " + companyName + " ...");
      };

      EventHandler waitingForCompletion = (sender, args) =>
      {
        worker.ReportProgress(0, "Waiting for company completion " + companyName + " ...");
      };

      Model.StartingCreation += startingCreation;
      Model.WaitingForCompletion += waitingForCompletion;
      // Unsubscribing in finally stops handlers piling up on the shared model across companies,
      // even when CreateCompany throws.
      try
      {
        Model.CreateCompany(companyName);
      }
      finally
      {
        Model.StartingCreation -= startingCreation;
        Model.WaitingForCompletion -= waitingForCompletion;
      }
    }

  }
}
