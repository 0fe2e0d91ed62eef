/*
 * Configuration collections of binding extension elements. The generic base builds new elements of
 * its type parameter and reports whether a key is present. The concrete collection keys each
 * element by its Name and reads elements from add, remove and clear entries named binding.
 */
namespace Sysalin.WCFX.Configuration
{
    using System.Configuration;
    using System.Collections;

    public abstract class GenericConfigurationElementCollection<TConfigurationElement> : ConfigurationElementCollection
        where TConfigurationElement : ConfigurationElement
    {
        public GenericConfigurationElementCollection()
        {
        }

        public GenericConfigurationElementCollection(IComparer comparer)
            : base(comparer)
        {
        }

        protected override ConfigurationElement CreateNewElement()
        {
            // TConfigurationElement needs a public parameterless constructor; otherwise Activator
            // throws at run time.
            return System.Activator.CreateInstance<TConfigurationElement>();
        }

        public bool ContainsKey(object key)
        {
            if (key != null)
            {
                // A missing key makes BaseGet return null, which gives false; a null key throws
                // ArgumentNullException instead.
                return (null != BaseGet(key));
            }

            throw new System.ArgumentNullException("key");
        }
    }

    public class ExtensionBindingElementCollection :
        GenericConfigurationElementCollection<ExtensionBindingElement>
    {
        private string _elementName;

        public ExtensionBindingElementCollection()
        {
            _elementName = "binding";
            // AddElementName is set to the same value that ElementName returns.
            AddElementName = _elementName;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            ExtensionBindingElement eb = element as ExtensionBindingElement;
            // Two elements with the same Name share one key in the map.
            return eb.Name;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            // Replaces the base class's Activator path with direct construction.
            return new ExtensionBindingElement();
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { 
                return ConfigurationElementCollectionType.AddRemoveClearMap;
            }
        }

        protected override string ElementName
        {
            get { 
                return _elementName;
            }
        }
    }
}
