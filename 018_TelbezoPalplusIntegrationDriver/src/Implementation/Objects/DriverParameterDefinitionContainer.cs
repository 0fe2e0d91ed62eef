/*
 * Holds the parameter definitions of one named driver object type in a dictionary keyed by
 * parameter name, together with a visibility level and an optional list of inherited capability
 * definitions. MapParameterDefinition adds definitions, the indexer or GetParameterDefinition
 * looks them up, and enumeration walks the dictionary's values. Capability queries look only at
 * the inherited list. InheritedCapabilities yields every inherited name, and
 * DisinctInheritedCapabilities leaves out those already implemented by another inherited entry.
 * HasCapability tests membership either by name or through the capability attribute on a type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    internal class DriverParameterDefinitionContainer: IParameterDefinitionContainer
    {
        /// <summary>
        /// Null means no inherited capabilities; every reader below checks for it.
        /// </summary>
        internal List<DriverCapabilityDefinition> inheritedCapabilities;
        internal VisibilityLevels Visability { get; set; }

        private Dictionary<string, IParameterDefinition> definitions = new Dictionary<string, IParameterDefinition>();

        internal DriverParameterDefinitionContainer()
        {
        }

        internal DriverParameterDefinitionContainer(string name, VisibilityLevels visability)
        {
            this.Name = name;
            this.Visability = visability;
        }

        public IParameterDefinition this[string parameterName]
        {
            get
            {
                return GetParameterDefinition(parameterName);
            }
        }


        internal void MapParameterDefinition(DriverParameterDefinition definition)
        {
            // This is an indexer assignment, so mapping a second definition with the same name
            // replaces the first instead of throwing.
            this.definitions[definition.Name] = definition;
        }

        public string Name { get; internal set; }

        [Obsolete("Use the Name property insteda")]
        public string DescriptionName { get { return Name; } }

        public bool HasParameter(string parameterName)
        {
            return this.definitions.ContainsKey(parameterName);
        }

        public int ParameterCount
        {
            get 
            {
                return this.definitions.Count;
            }
        }

        [Obsolete("Use GetParameterDefinition")]
        public IParameterDefinition GetParameterDescription(string parameterName)
        {
            return GetParameterDefinition(parameterName);
        }

        public IParameterDefinition GetParameterDefinition(string parameterName)
        {
            IParameterDefinition result = null;
            // Unknown names yield null rather than an exception, so the indexer can return null
            // too.
            this.definitions.TryGetValue(parameterName, out result);
            return result;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[");
            builder.Append("name=");
            builder.Append(this.DescriptionName);
            builder.Append(", parameters=");
            builder.Append(this.ParameterCount);
            builder.Append(']');
            return builder.ToString();
        }

        public IEnumerator<IParameterDefinition> GetEnumerator()
        {
            return this.definitions.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerable<string> InheritedCapabilities
        {
            get
            {
                // A null list yields an empty sequence, not an exception.
                if (this.inheritedCapabilities != null)
                    foreach (var capability in this.inheritedCapabilities)
                        yield return capability.Name;
            }
        }

        public IEnumerable<string> DisinctInheritedCapabilities
        {
            get
            {
                if (this.inheritedCapabilities == null)
                    yield break;
                foreach(var capability in this.inheritedCapabilities)
                {
                    // The comparison is by reference, so a capability never counts against itself.
                    // Example: with A and B inherited, where B lists A among its own inherited
                    // names, B implements A, so only B is yielded. If A and B are unrelated, both
                    // are yielded.
                    var alreadyInherited = this.inheritedCapabilities.Where(c => c != capability && c.Implements(capability)).FirstOrDefault();
                    if (alreadyInherited == null)
                        yield return capability.Name;
                }
            }
        }

        public bool HasCapability(string capabilityName)
        {
            if (this.inheritedCapabilities == null)
                return false;

            // Only inherited names are checked; this container's own Name is never compared.
            return this.InheritedCapabilities.Contains(capabilityName);
        }

        public bool HasCapability<T>() where T: ICapability
        {
            Type capabilityType = typeof(T);
            // Attributes inherited by T count as well, and only the first one found is used.
            object[] attributes = capabilityType.GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
            if(attributes.Length > 0)
            {
                DriverModelObjectAttribute attribute = attributes[0] as DriverModelObjectAttribute;

                // A type whose attribute is not of the capability kind, or a type with no such
                // attribute at all, raises a plain Exception that names the type.
                if (attribute.ObjectType != DriverModelObjectType.Capability)
                    throw new Exception("[" + typeof(T).Name + "] is not a capability.");

                return this.HasCapability(attribute.Name);
            }


            throw new Exception("[" + typeof(T).Name + "] is not a capability.");
        }
    }
}
