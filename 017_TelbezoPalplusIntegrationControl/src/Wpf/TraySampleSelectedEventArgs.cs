/*
 * Event data carrying a tray sample position, which can be set only from inside this assembly.
 */
using System;

using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	public class TraySampleSelectedEventArgs : EventArgs
	{
		public ISamplePosition Sample { get; internal set; }
	}
}
