/*
 * Holds configuration child elements that each describe a binding element extension. It accepts
 * only extensions registered under system.serviceModel/extensions whose binding element type is
 * assignable to TBindingElementExtension. During loading, CreateNewElement resolves each child's
 * tag name to a registered extension type and instantiates it, and BaseAdd mirrors each loaded
 * element into a private list. The ICollection, indexer and enumerator members read or change that
 * list, not the base collection.
 */
namespace Sysalin.WCFX.Configuration
{
  using System;
  using System.Configuration;
  using System.ServiceModel.Channels;
  using System.ServiceModel.Configuration;
  using System.Collections.Generic;

  public class BindingElementExtensionElementCollection<TBindingElementExtension>
      : GenericConfigurationElementCollection<BindingElementExtensionElement>,
      ICollection<BindingElementExtensionElement>,
      IEnumerable<BindingElementExtensionElement>,
      System.Collections.IEnumerable
  {
    /// <summary>
    /// Loaded elements in load order; the public collection members work only on this list.
    /// </summary>
    List<BindingElementExtensionElement> _elements = new List<BindingElementExtensionElement>();

    public BindingElementExtensionElementCollection()
    {
    }

    protected override void BaseAdd(int index, ConfigurationElement element)
    {
      // Adding to the list before the base keeps both in step for elements read from
      // configuration.
      this._elements.Add((BindingElementExtensionElement)element);
      base.BaseAdd(index, element);
    }

    protected override bool IsElementName(string elementName)
    {
      // Every child tag is taken as an element name; unknown names are rejected later in
      // CreateNewElement.
      return true;
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
      BindingElementExtensionElement e = (BindingElementExtensionElement)element;
      // Elements are keyed by their configuration element name.
      return e.ConfigurationElementName;
    }

    public override ConfigurationElementCollectionType CollectionType
    {
      get { return ConfigurationElementCollectionType.BasicMap; }
    }

    protected override ConfigurationElement CreateNewElement(string elementName)
    {
      // The tag name must match a registered binding element extension, or
      // ConfigurationErrorsException names it.
      ExtensionsSection serviceModelExtensions = (ExtensionsSection)EvaluationContext.GetSection("system.serviceModel/extensions");
      if (serviceModelExtensions.BindingElementExtensions.ContainsKey(elementName))
        return CreateElement(elementName, serviceModelExtensions);
      else
      {
        throw new ConfigurationErrorsException("Unrecognized element name " + " '" + elementName + "'");
      }
    }

    private BindingElementExtensionElement CreateElement(string elementName, ExtensionsSection serviceModelExtensions)
    {
      ExtensionElement extension = serviceModelExtensions.BindingElementExtensions[elementName];
      if (extension != null)
      {
        // The registered type name is loaded without throwing, so a missing type becomes a
        // configuration error instead.
        Type type = Type.GetType(extension.Type, false);
        if (type == null)
          throw new ConfigurationErrorsException("Unknown element type '" + extension.Type + "'");

        if (typeof(BindingElementExtensionElement).IsAssignableFrom(type))
        {
          BindingElementExtensionElement element = (BindingElementExtensionElement)Activator.CreateInstance(type);
          // An extension whose binding element is not assignable to TBindingElementExtension is
          // refused; in MessageEncodingElementCollection, an extension producing a transport
          // element would throw here.
          if ((!typeof(TBindingElementExtension).IsAssignableFrom(element.BindingElementType)))
            throw new ConfigurationErrorsException(element.ConfigurationElementName + " does not represent specified type of BindingElementExtension");

          return element;
        }
        throw new ConfigurationErrorsException(extension.Type + " is not a BindingElementExtensionElement");
      }
      // Reached when the registered extension entry is null.
      throw new ConfigurationErrorsException("Invalid element '" + elementName + "'");
    }
    #region ICollection<BindingElementExtensionElement> Members

    /// <summary>
    /// Adds only to the list, not to the underlying configuration collection.
    /// </summary>
    public void Add(BindingElementExtensionElement item)
    {
      this._elements.Add(item);
    }

    public void Clear()
    {
      this._elements.Clear();
    }

    public bool Contains(BindingElementExtensionElement item)
    {
      return this._elements.Contains(item);
    }

    public void CopyTo(BindingElementExtensionElement[] array, int arrayIndex)
    {
      this._elements.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return this._elements.Count; }
    }

    public bool IsReadOnly
    {
      get
      {
        return false;
      }
    }

    public bool Remove(BindingElementExtensionElement item)
    {
      return this._elements.Remove(item);
    }

    #endregion
    #region IList<BindingElementExtensionElement> Members

    /// <summary>
    /// Read-only view over the list; an index outside 0 to Count - 1 throws.
    /// </summary>
    public BindingElementExtensionElement this[int index]
    {
      get
      {
        return this._elements[index];
      }
    }

    #endregion

    #region IEnumerable<BindingElementExtensionElement> Members

    public IEnumerator<BindingElementExtensionElement> GetEnumerator()
    {
      return this._elements.GetEnumerator();
    }

    #endregion
    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this._elements.GetEnumerator();
    }

    #endregion
  }

  internal sealed class MessageEncodingElementCollection : BindingElementExtensionElementCollection<MessageEncodingBindingElement>
  {
    public MessageEncodingElementCollection()
    {
    }
  }
}
