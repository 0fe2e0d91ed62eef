/*
 * Constants naming the PalPlusApi header, its ClientId key, and the XML namespace shared by the
 * service contracts.
 */
namespace Telbezo.Palplus.PalPlusApi.Remote
{
	static class PalPlusApiHeaderNames
	{
		public const string HeaderName      = "PalPlusApi";
		public const string KeyName          = "ClientId";
		public const string HeaderNamespace = "http://telbezo.ch/pal3/api/v1/";
	}
}
