/*
 * Exposes a Uri's authority and path-with-query as lower-case extension methods.
 */
using System;

namespace Sysalin.WCFX.Channels
{
	static class UriExtensions
	{ 
		public static string getAuthority(this Uri uri)
		{
			return uri.Authority;
		}

		public static string getPathAndQuery(this Uri uri)
		{
			return uri.PathAndQuery;
		}
	}
}
