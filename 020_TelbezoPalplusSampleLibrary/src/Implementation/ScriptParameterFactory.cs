using System;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Concrete Factory for ParameterRules
    /// </summary>
    /// <typeparam name="T">the types of the parameter which the factory generates</typeparam>
    public class ScriptParameterFactory<T> : AbstractScriptParameterFactory<T> where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// Creates the specified parameter.
        /// </summary>
        /// <returns>the created parameter</returns>
        /// <exception cref = "System.InvalidOperationException">can be thrown if the parameter is not fully specified</exception>
        /// <exception cref = "System.ArgumentException">can be thrown if one of the supplied parameters is invalid</exception>
        public new ScriptParameterDescription<T> Create()
        {
            // The cast holds because the base Create always returns the result of CreateInternal,
            // which is a ScriptParameterDescription.
            return (ScriptParameterDescription<T>)base.Create();
        }
    }
}
