/*
 * Holds named script values on top of ArgumentDeclaration. The base class stores an untyped Value.
 * The generic subclass declares its type from T and exposes Value typed as T by casting the stored
 * object.
 */
using System;
using CScripting;

namespace Telbezo.PalSharp
{
    public class ScriptPropertyValue<T> : ScriptPropertyValue
    {
        public ScriptPropertyValue(string name, T value)
            : base(name, typeof(T))
        {
            Value = value;
        }

        public new T Value
        {
            get
            {
                // The cast throws if the base Value was set through a base reference to an
                // incompatible type.
                return (T)base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
    }

    public class ScriptPropertyValue : ArgumentDeclaration
    {
        public static ScriptPropertyValue<T> Create<T>(string name, T value)
        {
            return new ScriptPropertyValue<T>(name, value);
        }

        public ScriptPropertyValue(string name)
            : base(name, typeof(object)) {}

        public ScriptPropertyValue(string name, Type type)
            : base(name, type) {}

        /// <summary>
        /// The declared type is the runtime type of the value, for example Int32 for a boxed 5, so
        /// a null value throws before anything is stored.
        /// </summary>
        public ScriptPropertyValue(string name, object value)
            : base(name, value.GetType())
        {
            Value = value;
        }

        public ScriptPropertyValue(Type type)
            : base(type) {}

        public object Value { get; set; }
    }
}
