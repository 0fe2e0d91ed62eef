using System;
using System.Linq;

namespace CScripting.Host
{
    /// <summary>
    /// Used to identify host object that can be directly accessesed from scripting
    /// rather than creating an instance through the ScriptObject.chost object.
    /// </summary>
    public class ScriptDirectAccessAttribute : Attribute
    {
        /// <summary>
        /// The name of the host object that gets passed in the script.
        /// Use any valid identifier.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Empty constructor for attribute so we can specify attribute
        /// name as plain syntax with no altering it.
        /// </summary>
        public ScriptDirectAccessAttribute()
        { }
    }

}
