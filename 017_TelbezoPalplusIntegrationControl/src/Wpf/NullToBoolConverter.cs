using System.Windows.Data;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	/// <summary>
	/// a converter to check if a value is set or not...
	/// </summary>
	public class NullToBoolConverter : IValueConverter
	{
#region IValueConverter Members

		// Summary:
		//     Converts a value.
		//
		// Parameters:
		//   value:
		//     The value produced by the binding source.
		//
		//   targetType:
		//     The type of the binding target property.
		//
		//   parameter:
		//     The converter parameter to use.
		//
		//   culture:
		//     The culture to use in the converter.
		//
		// Returns:
		//     A converted value. If the method returns null, the valid null value is used.
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// An empty string counts as not set, the same as null.
			if ((value is string) && (string.IsNullOrEmpty((string)value)))
			{
				return false;
			}
			
			if (value == null)
			{
				return false;
			}

			return true;
		}

		object IValueConverter.ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new System.NotSupportedException();
		}
#endregion
	}
}
