/*
 * Holds driver options; the data description cache starts switched off.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	public class DriverSettings
	{
		public DriverSettings()
		{
			UseDataDescriptionCache = false;
		}

		public bool UseDataDescriptionCache { get; set; }

	}
}
