using System;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Provides all the information to identify a position within a rack.
	/// </summary>
	public interface ISamplePosition
	{
		/// <summary>
		/// Unique address of the tray  
		/// </summary>
		Uri TrayAddress { get; }
		/// <summary>
		/// A reference object for the tray.  This is a subset of its 
		/// properties, esp. enough for connecting to the tray's proxy.  
		/// </summary>
		IModuleReference TrayReference { get; }
		/// <summary>
		/// The position index within its tray.  
		/// </summary>
		int SlotIndex { get; set; }
		/// <summary>
		/// The position index within its rack.  
		/// </summary>
		int Index { get; set; }
		/// <summary>
		/// To display to users for identification
		/// </summary>
		string Location { get; }
	}
}
