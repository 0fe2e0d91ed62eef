namespace Sysalin.Utils
{
    internal static class StringUtils
    {
        /// <summary>
        /// "\"urn:a\"" gives "urn:a"; a value without surrounding quotes (or null) is returned as is.
        /// </summary>
        public static string TrimQuotedString(string value)
        {
            if (value != null && value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                return value.Substring(1, value.Length - 2);
            return value;
        }
    }
}
