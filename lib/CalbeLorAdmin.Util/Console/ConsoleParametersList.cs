using System;
using System.Collections.Generic;
using System.Linq;

namespace CalbeLorAdmin.Util.Console
{
    /// <summary>
    /// The arguments after the command name. A token starting with '-' names a parameter
    /// and the next token, unless it is a name too, is its value; any other token is an unnamed
    /// parameter (Name ""). Names are matched ignoring case.
    /// </summary>
    public sealed class ConsoleParametersList : List<ConsoleParameter>
    {
        public ConsoleParametersList(IEnumerable<string> args)
        {
            string[] tokens = args.ToArray();
            for (int i = 0; i < tokens.Length; i++)
            {
                if (IsName(tokens[i]))
                {
                    string name = tokens[i].Substring(1);
                    string value = null;
                    if (i + 1 < tokens.Length && !IsName(tokens[i + 1]))
                        value = tokens[++i];
                    Add(new ConsoleParameter(name, value));
                }
                else
                {
                    Add(new ConsoleParameter(string.Empty, tokens[i]));
                }
            }
        }

        private static bool IsName(string token)
        {
            return token.Length > 1 && token[0] == '-';
        }

        /// <summary>The first parameter of that name, or null.</summary>
        public ConsoleParameter GetParameter(string name)
        {
            return this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Every parameter of that name, in order; empty when there is none.</summary>
        public ConsoleParameter[] GetParameters(string name)
        {
            return this.Where(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).ToArray();
        }
    }
}
