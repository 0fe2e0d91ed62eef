/*
 * Turns a bound value into Visibility: any non-empty string gives TrueValue, and anything else
 * gives FalseValue. The two results can be set and default to Visible and Collapsed. The
 * conversion is one-way only.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public sealed class EmptyStingToVisibilityConverter : IValueConverter
    {
        public Visibility TrueValue { get; set; }
        public Visibility FalseValue { get; set; }

        public EmptyStingToVisibilityConverter()
        {
            // set defaults
            TrueValue = Visibility.Visible;
            FalseValue = Visibility.Collapsed;
        }

        #region IValueConverter Members

        /// <summary>
        /// Non-strings, null and "" give FalseValue. A whitespace-only string such as " " is not
        /// empty, so it gives TrueValue.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is String))
            {
                return FalseValue;
            }

            string str = value as String;
            if (String.IsNullOrEmpty(str))
            {
                return FalseValue;
            }

            return TrueValue;
        }

        /// <summary>
        /// Throws on any call, so only one-way bindings can use this converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter
            , System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
