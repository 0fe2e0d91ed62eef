/*
 * Pairs a data type with the DataTemplate to show for items of exactly that type.
 */
using System;
using System.Windows;

namespace Telbezo.Palplus.Integration.Controls
{
    public class TemplateMapping
    {
        public DataTemplate Template { get; set; }
        public Type DataType { get; set; }
    }
}
