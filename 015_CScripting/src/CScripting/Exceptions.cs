using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace CScripting
{

    /// <summary>
    /// Use to wrap any compiler generated exceptions and attached error information.
    /// </summary>
    [Serializable]
    public class ScriptException : Exception
    {
        /// <summary>
        /// Serialization constructor that restores the exception
        /// and its error trace.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ScriptException(SerializationInfo info,
                                  StreamingContext context)
            : base(info, context)
        {
            // Reads back the list stored under "Trace" by GetObjectData; the two key names must
            // match.
            ErrorTrace = (List<ScriptError>)info.GetValue
                      ("Trace", typeof(List<ScriptError>));
        }

        /// <summary>
        /// Constructor to create a generic ScriptException
        /// </summary>
        /// <param name="innerException">Base exception</param>
        public ScriptException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }

        /// <summary>
        /// Constructor to create a generic ScriptException
        /// </summary>
        /// <param name="message">Exception Message</param>
        public ScriptException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Returns a trace trail as a list of error objects
        /// </summary>
        public List<ScriptError> ErrorTrace { get; set; }

        /// <summary>
        /// Used for serialization
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand,
                                  Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info,
                                         StreamingContext context)
        {
            // A null ErrorTrace is written as null, and the deserializing constructor restores it
            // as null.
            info.AddValue("Trace", ErrorTrace,
                        typeof(List<ScriptError>));
            // The base call stores the message, inner exception and stack, which the base
            // serialization constructor expects.
            base.GetObjectData(info, context);
        }
    }

    /// <summary>
    /// defines a single argument.
    /// </summary>
    public class ArgumentDeclaration
    {
        /// <summary>
        /// Name of the Argument
        /// </summary>
        public String Name { get; private set; }

        /// <summary>
        /// Type of the Argument
        /// </summary>
        public String TypeName { get; internal set; }

        /// <summary>
        /// Constructor that copies the type name from a type passed.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        public ArgumentDeclaration(string name, Type type)
        {
            Name = name;

            // A null type leaves TypeName null instead of throwing.
            if (type != null)
                TypeName = type.Name;
        }

        /// <summary>
        /// Default constructor that takes a type and autopopulates the type name
        /// </summary>
        /// <param name="type"></param>
        public ArgumentDeclaration(Type type)
        {
            // A null type leaves TypeName null, and Name is never set by this constructor.
            if (type != null)
                TypeName = type.Name;
        }

        /// <summary>
        /// Default constructor that accepts a a type name string
        /// </summary>
        /// <param name="typeName"></param>
        public ArgumentDeclaration(string typeName)
        {
            // Name is left null; only the name-and-type constructor sets it.
            TypeName = typeName;
        }
    }
}
