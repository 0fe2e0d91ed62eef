using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// A common interface that is implemented by the user, company, role and
	/// license UIs.
	/// </summary>
	public interface IBaseAssignmentInterface
	{
		/// <summary>
		/// Called when an assignment is to be updated on the caller's behalf.
		/// </summary>
		/// <param name="baseNode">The selected <see cref="ResultNode"/>.</param>
		/// <param name="parent">The parent <see cref="PropertySheet"/>.</param>
		void UpdateAssignment(ResultNode baseNode, PropertySheet parent);
		/// <summary>
		/// Called when the <see cref="IBaseAssignmentInterface"/>' UI should
		/// update its two <see cref="System.Windows.Forms.ListBox"/>es with
		/// the collections that it contains.
		/// </summary>
		void FillItemsLists();
	}
}
