using System;
using System.Threading;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn.Interfaces;

namespace CalbeLorAdmin.MMCSnapIn.Models
{
    /// <summary>
    /// Creates a company of bulk creation as the company page does: records it on the site and has its database made,
    /// waiting for the server task to end. A company whose database could not be made is removed again.
    /// </summary>
    public class CompanyBulkCreationModel : ICompanyBulkCreationModel
    {
        public event EventHandler StartingCreation;
        public event EventHandler WaitingForCompletion;

        public void CreateCompany(string companyName)
        {
            Raise(StartingCreation);
            Company companies;
            SrvcAcc.CompanyGetList(null, out companies);
            string database = CompanyNameValidator.GenerateDatabaseNameFromCompanyName(companyName);
            int companyID;
            companies.AddToCompanyList(companyName, database, null, false, null, out companyID);

            Guid task = Guid.NewGuid();
            SrvcAcc.CompanyDBStartCreate(null, task, string.Empty, database, DateTime.Today.Year, DateTime.Today.Month, companyName);
            Raise(WaitingForCompletion);
            AsyncTaskStatus status;
            do
            {
                Thread.Sleep(250);
                SrvcAcc.GetAsyncTaskStatus(null, string.Empty, task, out status);
            }
            while (status != null && status.Status == TaskStatusses.Busy);
            SrvcAcc.DeleteAsyncTask(null, string.Empty, task);
            if (status == null || status.Status != TaskStatusses.Completed)
            {
                SrvcAcc.CompanyDelete(null, companyID);
                throw new InvalidOperationException("The database of " + companyName + " could not be created: " + (status == null ? "the task was lost." : status.Result));
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
