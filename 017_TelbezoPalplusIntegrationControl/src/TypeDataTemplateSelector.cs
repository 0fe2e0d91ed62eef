/*
 * Chooses a DataTemplate from an item's runtime type by checking Mappings in order and returning
 * the first exact match, or otherwise FallbackTemplate. Because of ContentProperty, child elements
 * written in XAML fill Mappings.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Telbezo.Palplus.Integration.Controls
{
    [ContentProperty("Mappings")]
    public class TypeDataTemplateSelector : DataTemplateSelector
    {
        private readonly List<TemplateMapping> mappings = new List<TemplateMapping>();

        public List<TemplateMapping> Mappings
        {
            get { return this.mappings; }
        }

        public DataTemplate FallbackTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return base.SelectTemplate(item, container);
            }

            var itemType = item.GetType();

            foreach (var m in this.Mappings)
            {
                // Types must be equal, so an instance of a derived type does not match its base
                // type's mapping and gets FallbackTemplate.
                if (m.DataType == itemType)
                {
                    return m.Template;
                }
            }

            return this.FallbackTemplate;
        }
    }
}
