/*
 * Pairs a method definition with the sample builder it hands out and a parameter collection that
 * callers replace or merge into, raising a dirty flag on each change. The collection object is
 * created once and only its contents change, so a reference taken from Parameters keeps seeing
 * later updates.
 */
using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    internal class MethodConfiguration
    {
        private readonly ISampleBuilder builder;

        /// <summary>
        /// Represents the parameters applied to the loaded collection
        /// </summary>
        private readonly ParameterCollection parameters = new ParameterCollection();

        /// <summary>
        /// Starts true, so a new configuration counts as altered before any parameter is touched.
        /// </summary>
        private bool isDirty = true;

        internal MethodConfiguration(MethodDefinition definition)
        {
            if (definition == null) throw new ArgumentNullException("definition");
            Definition = definition;
            builder = definition.CreateBuilder();
        }

        public ISampleBuilder Builder { get { return builder; } }

        /// <summary>
        /// The copy shares the definition and the very same builder object, but gets its own
        /// parameter collection, filled through the Parameters setter, which also marks it dirty.
        /// </summary>
        internal MethodConfiguration(MethodConfiguration other)
        {
            if (other == null) throw new ArgumentNullException("other");
            Definition = other.Definition;
            builder = other.Builder;
            Parameters = new ParameterCollection(other.Parameters);
        }

        /// <summary>Indicates whether the parameters where altered after the last storage.</summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        public bool IsDirty
        {
            get { return isDirty; }
        }

        /// <summary>Gets or sets the parameters.</summary>
        /// <value>The parameters.</value>
        public ParameterCollection Parameters
        {
            get { return parameters; }
            set
            {
                isDirty = true;
                parameters.Clear();
                if (value != null)
                {
                    parameters.SetValues(value);
                }
            }
        }

        /// <summary>
        /// Unlike the Parameters setter this merges without clearing first, and a null argument
        /// still marks the configuration dirty.
        /// </summary>
        public void UpdateParameters(ParameterCollection parameterCollection)
        {
            isDirty = true;
            if (parameterCollection != null)
            {
                parameters.SetValues(parameterCollection);
            }
        }

        public MethodDefinition Definition { get; internal set; }
    }
}
