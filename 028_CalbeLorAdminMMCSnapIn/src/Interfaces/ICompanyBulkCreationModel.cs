/*
 * Model contract for creating companies by name, with events for starting creation and for waiting
 * on completion.
 */
using System;

namespace CalbeLorAdmin.MMCSnapIn.Interfaces
{
	public interface ICompanyBulkCreationModel
	{
		event EventHandler StartingCreation;
		event EventHandler WaitingForCompletion;

		void CreateCompany(string companyName);
	}
}
