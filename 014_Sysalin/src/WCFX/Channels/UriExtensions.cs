using System;

namespace Sysalin.WCFX.Channels
{
	/// <summary>
	/// Method-call forms of Uri.Authority and Uri.PathAndQuery.
	/// </summary>
	static class UriExtensions
	{ 
		public static string getAuthority(Uri uri)
		{
			return uri.Authority;
		}

		public static string getPathAndQuery(Uri uri)
		{
			return uri.PathAndQuery;
		}
	}
}
