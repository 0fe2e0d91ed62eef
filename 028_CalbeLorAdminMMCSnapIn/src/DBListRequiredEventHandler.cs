/*
 * Delegate signature for DBListRequired handlers, whose arguments carry no data of their own.
 */
namespace CalbeLorAdmin.MMCSnapIn
{
	public delegate void DBListRequiredEventHandler(object sender, DBListRequiredEventArgs args);
}
