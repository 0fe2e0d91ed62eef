using System;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// A unit symbol or unit expression that cannot be read or combined.
	/// </summary>
	[Serializable]
	public class UnitException : Exception
	{
		public UnitException(string message)
			: base(message)
		{
		}
	}
}
