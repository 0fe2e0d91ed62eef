/*
 * Keeps string settings in one static dictionary shared by all callers; getProperty returns the
 * stored value, or the given default, which is null when none is passed.
 */
namespace Sysalin.FastInfoset
{
	using System;
	using System.Collections.Generic;
	
	
	internal class SystemProperties
	{
	private static Dictionary<String,String> properties = new Dictionary<String,String>();
	public static String getProperty(String key)
	{
		return getProperty(key, null);
	}
	public static String getProperty(String key, String def)
	{
		string ret;
		if(properties.TryGetValue(key, out ret))
			return ret;
		return def;
	}
	public static void setProperty(String key, String value)
	{
		properties[key] = value;
	}
	}
}
