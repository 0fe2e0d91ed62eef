/*
 * Delegate signature for AuthentiCheckRequired handlers, whose arguments carry no data beyond the
 * sender.
 */
namespace CalbeLorAdmin.MMCSnapIn
{
	public delegate void AuthentiCheckRequiredEventHandler(object sender, AuthentiCheckRequiredEventArgs args);
}
