/*
 * View contract for bulk company creation, which receives the column layout, the full company list
 * and each company as it is created.
 */
using System.Collections.Generic;
using CalbeLorAdmin.MMCSnapIn.Models;

namespace CalbeLorAdmin.MMCSnapIn.Interfaces
{
	public interface ICompanyBulkCreationView
	{
		void InitializeColumns(List<ColumnDescriptor> columns);
		void CompanyList(List<CompanyInfo> allCompanies);
		void CompanyCreated(CompanyInfo info);
		void ShowInformation(string info);
		void ShowError(string p);
		/// <summary>
		/// A run's end is reported as either complete or cancelled.
		/// </summary>
		void ShowComplete();
		void ShowCancelled();
	}
}
