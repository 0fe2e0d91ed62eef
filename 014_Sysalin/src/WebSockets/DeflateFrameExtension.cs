using System;
using System.Collections.Generic;
using System.Text;

namespace Sysalin.WebSockets
{
    static class DeflateFrameExtension
    {

        /// <summary>
        /// NUL separators keep the substring test in NegotiateParameters from matching a key across
        /// two adjacent names.
        /// </summary>
        const string AllowedParameters = "deflate-frame\0max_window_bits\0no_context_takeover";

        /// <summary>
        /// The method validates the extensions offered by the client for 
        /// allowed parameters and gets the maximum window bits value. 
        /// </summary>
        /// <param name="extensions">Client's offered extensions</param>
        /// <returns>Server's extensions</returns>
        public static string NegotiateParameters(string extensions)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            StringBuilder builder = new StringBuilder();

            //Parse client's offered extensions
            ParseParameters(extensions, parameters);

            //Fix the values to the extensions if needed
            FixParameters(parameters);

            //Build the server extensions based on the allowed extensions
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                // Keys are kept only if they appear in AllowedParameters. max_window_bits is
                // always present after FixParameters.
                if (AllowedParameters.Contains(parameter.Key))
                {
                    builder.Append(parameter.Key);
                    if (!String.IsNullOrEmpty(parameter.Value))
                    {
                        builder.Append("=" + parameter.Value + ";");
                    }
                    else
                    {
                        builder.Append(";");
                    }
                }
            }

            // Every kept pair is followed by ';', and the trailing one is removed below.
            string result = builder.ToString();

            if (String.IsNullOrEmpty(result))
                result = "deflate-stream";
            else
            {
                //Remove trailing ';' if exists
                if (result[result.Length - 1] == ';')
                    result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        /// <summary>
        /// Parse the window bits value.
        /// </summary>
        /// <returns>The maximum window bits.</returns>
        public static int GetMaxWindowBits(IDictionary<string, string> parameters)
        {
            //Default value
            int maxWindowBits = 15;

            // Quotes are stripped and the value is clamped to 9..15. Example: "20" gives 15 and 8
            // gives 9. A missing, empty or unparsable value gives 15.
            if (parameters.ContainsKey("max_window_bits"))
            {
                try
                {
                    maxWindowBits = int.Parse(parameters["max_window_bits"].Replace("\"", string.Empty));
                    
                    //Ensure that it's in the valid range (9 - 15)
                    if (maxWindowBits > 15)
                        maxWindowBits = 15;
                    else if (maxWindowBits < 9)
                        maxWindowBits = 9;
                }
                catch
                {
                    //Do nothing just use the default value if the parsing fails
                }
            }

            return maxWindowBits;
        }

        /// <summary>
        /// The method parses the extensions for the specified allowed ones in 
        /// case insensitive manner and do not modify the values of the extensions.
        /// </summary>
        /// <param name="extensions">The extemsions.</param>
        /// <param name="parameters">The dictionary where to put allowed extensions and the corresponding values</param>
        public static void ParseParameters(string extensions, IDictionary<string, string> parameters)
        {
            //Always get the corresponding portion of the string with the name of the extension in low case.
            extensions = extensions.ToLower();
            // Matches the first "deflate-frame" anywhere, including inside a longer name, and
            // scanning starts there. Input without it leaves parameters untouched.
            int offset = extensions.IndexOf("deflate-frame", 0);
            if (offset < 0)
                return;

            bool inQuote = false;
            bool done = false;

            int indexStart = offset;
            string key = null;
            string val = null;

            // Scanning stops at the first unquoted ','. A backslash skips the next character.
            // Quotes stay in values. Keys are trimmed of surrounding whitespace, so a space after
            // ';' is not part of the next key. Values are not trimmed.
            int i = offset;
            for (; i < extensions.Length && !done; ++i)
            {
                char c = extensions[i];
                switch (c)
                {
                    case '"':
                        inQuote = !inQuote;
                        break;

                    case ';':
                        if (inQuote == false)
                        {
                            // A name without '=' gets an empty value.
                            if (key == null)
                            {
                                key = extensions.Substring(indexStart, i - indexStart).Trim();
                                val = string.Empty;
                            }
                            else
                            {
                                val = extensions.Substring(indexStart, i - indexStart);
                            }
                            // A duplicate key makes Dictionary.Add throw ArgumentException.
                            parameters.Add(key, val);
                            key = null;
                            indexStart = i + 1;
                        }
                        break;

                    case '=':
                        if (inQuote == false)
                        {
                            key = extensions.Substring(indexStart, i - indexStart).Trim();
                            indexStart = i + 1;
                        }
                        break;

                    case ',':
                        if (inQuote == false)
                        {
                            done = true;
                        }
                        break;

                    case '\\':
                        i++;
                        break;
                }
            }

            //Leave out the ',' that ended the extension
            int end = Math.Min(done ? i - 1 : i, extensions.Length);
            // When done is set, the loop has already stepped past the ',', so i - 1 is the comma's
            // index. The backslash skip can push i past the end, which Math.Min clamps.
            if (indexStart < end)
            {
                if (key == null)
                {
                    key = extensions.Substring(indexStart, end - indexStart).Trim();
                    val = string.Empty;
                }
                else
                {
                    val = extensions.Substring(indexStart, end - indexStart);
                }
                parameters.Add(key, val);
            }
        }

        /// <summary>
        /// Fixing den values of the extensions if needed 
        /// </summary>
        /// <param name="parameters">Dictionary containing the parameters.</param>
        static void FixParameters(IDictionary<string, string> parameters)
        {
            //Fix the value of the window bits
            parameters["max_window_bits"] = GetMaxWindowBits(parameters).ToString();
        }
    }
}
