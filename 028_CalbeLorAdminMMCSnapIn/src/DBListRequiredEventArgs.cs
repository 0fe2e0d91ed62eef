using System;

namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Arguments of the DBListRequired event; the event carries no data beyond its sender.
	/// </summary>
	public class DBListRequiredEventArgs : EventArgs
	{
	}
}
