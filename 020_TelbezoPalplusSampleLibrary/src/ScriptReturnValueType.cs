using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// The (possible return) types of a script (which is the underlying object to a method).
    /// </summary>
    public class ScriptReturnValueType
    {
        /// <summary>
        /// The possible return value type for methods not returning anything ('None').
        /// </summary>
        public static readonly ScriptReturnValueType None = new ScriptReturnValueType(null);

        /// <summary>
        /// Creates a script return value type (I will return an integer, please).
        /// </summary>
        /// <param name="returnValueTypeName">The Return Value type. Might be 'Int', 'String', 'Float', "Double' or null.</param>
        /// <returns></returns>
        public static ScriptReturnValueType Create(string returnValueTypeName)
        {
            // Null, empty and any casing of "none" all map to the shared None instance, so a void
            // method can be tested by reference equality with None.
            if (string.IsNullOrEmpty(returnValueTypeName))
            {
                return None;
            }
            // none equals null (argh)
            if (String.Compare(returnValueTypeName, "none", true, CultureInfo.InvariantCulture) == 0)
            {
                return None;
            }
            // Other names are kept verbatim with no validation, so "Int" and "int" produce
            // distinct, unequal instances.
            return new ScriptReturnValueType(returnValueTypeName);
        }

        private readonly string returnValueTypeName; // e.g. "int" -> means the method will return type an integer

        private ScriptReturnValueType(string returnValueTypeName)
        {
            this.returnValueTypeName = returnValueTypeName;
        }

        /// <summary>
        /// Returns true if the underlying method (script) does return a value.
        /// </summary>
        /// <returns>True if the script has a return value.</returns>
        public bool HasReturnValue()
        {
            // Only the None instance holds a null name, because Create never passes null or empty
            // to the constructor.
            return !(returnValueTypeName == null);
        }

        /// <summary>
        /// Returns the scripted return value type name (the name of the return value type in a script).
        /// </summary>
        /// <returns>The return value type name in the script (e.g. 'int', 'string', 'float', 'double' or null.</returns>
        public string GetScriptText()
        {
            return returnValueTypeName;
        }

        /// <summary>
        /// A human readable representation.
        /// </summary>
        /// <returns />
        public override string ToString()
        {
            var text = HasReturnValue() ? GetScriptText() : "None";
            // Example: an "int" type gives "Telbezo.Palplus.SampleLibrary.ScriptReturnValueType:
            // 'int'".
            return base.ToString() + ": '" + text + "'";
        }
    }
}
