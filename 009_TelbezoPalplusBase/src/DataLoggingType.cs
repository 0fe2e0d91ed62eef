using System;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// does intentional not provide a zero start number.
	/// IF changed configured into PalPlusBase:BaseTypes.xsd
	/// </summary>
	internal enum DataLoggingType
	{
		/// <summary>
		/// Numbering starts at 1, so a value of 0 is not a defined member.
		/// </summary>
		Double = 1,
		Int = 2,
		Float = 3,
		Bool = 4
	}
}
