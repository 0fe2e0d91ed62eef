/*
 * Maps a vial state to a fixed brush for display, with one colour for each known state and gray
 * for any other value. Anything that is not a VialStates gives null, and the conversion works one
 * way only, with ConvertBack throwing NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	[ValueConversion(typeof(bool), typeof(Brush))]
	public sealed class VialStatusToColorConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (!(value is VialStates))
			{
				return null;
			}

			VialStates vialSate = (VialStates)value;
			switch (vialSate)
			{
				case VialStates.Unknown:
					return System.Windows.Media.Brushes.White;
				case VialStates.Injected:
					return System.Windows.Media.Brushes.LightSteelBlue;
				case VialStates.Prepared:
					return System.Windows.Media.Brushes.Chocolate;
				case VialStates.Equilibrated:
					return System.Windows.Media.Brushes.Green;
				case VialStates.Incubation:
					return System.Windows.Media.Brushes.Red;
				default:
					// Reached by any numeric value cast to VialStates that has no case above.
					return System.Windows.Media.Brushes.Gray;
			}
		}
		
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
