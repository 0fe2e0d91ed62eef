/*
 * Chooses a header DataTemplate for a bound sequence of SyringeType objects, judging by its first
 * element alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.WPF.Template
{
	public class HeaderTemplateSelector : DataTemplateSelector
	{
		public DataTemplate SyringeHeaderTemplate { get; set; }
		public DataTemplate NeedleHeaderTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// A null item and an empty sequence both fall back to the syringe header.
			if (item == null)
			{
				return SyringeHeaderTemplate;
			}

			DataTemplate result = null;
			var types = item as IEnumerable<SyringeType>;
			var type = types.FirstOrDefault();

			if (type == null)
			{
				return SyringeHeaderTemplate;
			}

			// Syringe and fiber types share the syringe header, and every other type gets the
			// needle header.
			if (type.IsSyringe)
			{
				result = SyringeHeaderTemplate;
			}
			else if (type.IsFiber)
			{
				result = SyringeHeaderTemplate;
			}
			else
			{
				result = NeedleHeaderTemplate;
			}

			return result;
		}
	}
}
