/*
 * Delegate signature for node-refresh handlers, which take a sender and a RefreshNodesEventArgs.
 */
namespace CalbeLorAdmin.MMCSnapIn
{
	public delegate void RefreshNodesEventHandler(object sender, RefreshNodesEventArgs e);
}
