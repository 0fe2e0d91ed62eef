/*
 * Looks up translated strings in resource stores and formats translated messages with arguments.
 * Get reads the shared Messages resources in a UI culture cached on first use, and FormatMessage
 * fills that translation's placeholders; this is how SystemMessage produces its text. The
 * ResolveText overloads accept a ResourceManager, a string dictionary or a ResourceSet. Each
 * builds composite keys from prefix, element and attribute through LookupTextInternal, trying a
 * prefix-specific key before a generic one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// L10n management for model level translations
    /// </summary>
    public static class ModelTranslations
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ModelTranslations).FullName);

        private static CultureInfo currentUICulture;

        private static CultureInfo CurrentUICulture
        {
            get
            {
                // The culture is read from AppEnvironment once, on first use, and then kept. Later
                // changes to AppEnvironment.CurrentUICulture are not picked up by Get.
                return currentUICulture != null ? currentUICulture : (currentUICulture = AppEnvironment.CurrentUICulture);
            }
        }

        /// <summary>
        /// Translates the specified key into the current UI culture.
        /// </summary>
        /// <param name="localizationKey">The key of the resource item to translate</param>
        /// <returns>Returns the translated string or null.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "The last argument specifies a culture. Otherwise the resource manager falls back culture would be determined by the CurrentUICulture")]
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "The last argument specifies a culture. Otherwise the resource manager falls back culture would be determined by the CurrentUICulture")]
        public static string Get(string localizationKey)
        {
            if (localizationKey == null)
            {
                return null;
            }

            // Passing the cached culture explicitly makes resource fallback start from it rather
            // than from the calling thread's UI culture; a key with no resource gives null.
            return Messages.ResourceManager.GetString(localizationKey, CurrentUICulture);
        }

        public static string ResolveText(ResourceManager resourceManager, string prefix, string element, string attribute)
        {
            return LookupTextInternal(resourceManager, prefix, element, attribute);
        }

        public static string ResolveText(IDictionary<string, string> resources, string prefix, string element, string attribute)
        {
            // A null dictionary or resource set short-circuits to null before any key is built.
            return resources == null
                ? null
                : LookupTextInternal(resources.Get, prefix, element, attribute);
        }

        public static string ResolveText(ResourceSet resourceSet, string prefix, string element, string attribute)
        {
            return resourceSet == null ? 
                    null 
                    : LookupTextInternal(resourceSet.GetString, prefix, element, attribute);
        }

        /// <summary>
        /// Builds and tries at most two keys, stopping at the first non-null result. For example,
        /// prefix "Pump", element "Speed" and attribute "Max" try "Pump_Speed__Max", then
        /// "_Speed__Max". With a null prefix only the second key is tried, and with a null element
        /// only the first.
        /// </summary>
        private static string LookupTextInternal(Func<string, string> tryLookup, string prefix, string element, string attribute)
        {
            string result;
            var sb = new StringBuilder();
            /*
             * Search for PREFIX_ELEMENT__ATTRIBUTE first 
             */
            if (prefix != null)
            {
                sb.Append(prefix);
                // An empty element is skipped here, so prefix "Pump" with element "" and attribute
                // "Max" gives "Pump__Max".
                if (!string.IsNullOrEmpty(element))
                {
                    sb.Append('_');
                    sb.Append(element);
                }
                if (!string.IsNullOrEmpty(attribute))
                {
                    sb.Append("__");
                    sb.Append(attribute);
                }
                result = tryLookup(sb.ToString());
                if (result != null)
                {
                    return result;
                }
            }

            /*
                * Search for _ELEMENT/_ELEMENT__ATTRIBUTE last because this means the translation is not specific to a family  
             */
            sb = new StringBuilder();
            // This step checks only for null, so an empty element still adds the leading
            // underscore: element "" with attribute "Max" tries "___Max".
            if (element != null)
            {
                sb.Append('_');
                sb.Append(element);
                if (!string.IsNullOrEmpty(attribute))
                {
                    sb.Append("__");
                    sb.Append(attribute);
                }
                result = tryLookup(sb.ToString());
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same key order as the delegate version above, but reads from the
        /// ResourceManager.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "The last argument specifies a culture. Otherwise the resource manager falls back culture would be determined by the CurrentUICulture")]
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "The last argument specifies a culture. Otherwise the resource manager falls back culture would be determined by the CurrentUICulture")]
        private static string LookupTextInternal(ResourceManager resourceManager, string prefix, string element, string attribute)
        {
            string result;
            var sb = new StringBuilder();

            /*
             * Search for PREFIX_ELEMENT__ATTRIBUTE first 
             */
            if (prefix != null)
            {
                sb.Append(prefix);
                if (!string.IsNullOrEmpty(element))
                {
                    sb.Append('_');
                    sb.Append(element);
                }
                if (!string.IsNullOrEmpty(attribute))
                {
                    sb.Append("__");
                    sb.Append(attribute);
                }
                // GetString without a culture looks up the current thread's UI culture, unlike
                // Get, which passes the cached culture.
                result = resourceManager.GetString(sb.ToString());
                if (result != null)
                {
                    return result;
                }
            }

            /*
                * Search for _ELEMENT/_ELEMENT__ATTRIBUTE last because this means the translation is not specific to a family  
             */
            sb = new StringBuilder();
            if (element != null)
            {
                sb.Append('_');
                sb.Append(element);
                if (!string.IsNullOrEmpty(attribute))
                {
                    sb.Append("__");
                    sb.Append(attribute);
                }
                result = resourceManager.GetString(sb.ToString());
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "format provider is specified, the compiler falsely warns about ParameterValue.GetBestOutputString")]
        public static string FormatMessage(string localizationKey, IEnumerable<object> arguments)
        {
            string result = null;
            try
            {
                // A null key or a missing resource leaves result null, so string.Format is skipped
                // and null is returned.
                result = Get(localizationKey);
                if (result != null)
                {
                    // Placeholders are filled using AppEnvironment.CurrentCulture, while the text
                    // itself comes from the cached UI culture. For example, "Value {0}" with
                    // argument 2.5 shows the number with that culture's decimal separator.
                    result = string.Format(AppEnvironment.CurrentCulture, result, arguments.ToArray());
                }
            }
            catch (FormatException ex)
            {
                // On a FormatException, such as a template with {1} and only one argument, result
                // still holds the unformatted translation, which is returned after logging.
                logger.ErrorException("FotmatMessage failed!", ex);
            }
            return result;
        }
    }
}
