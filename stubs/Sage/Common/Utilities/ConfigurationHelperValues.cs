// Stand-in for the accounting host's Sage.Common.Utilities.ConfigurationHelper: one setting read with a default.
namespace Sage.Common.Utilities
{
    public static partial class ConfigurationHelper
    {
        /// <summary>The appSettings value under <paramref name="key"/>, or <paramref name="defaultValue"/> where it is not set.</summary>
        public static string GetString(string key, string defaultValue)
        {
            return ClientAppSettings[key] ?? defaultValue;
        }
    }
}
