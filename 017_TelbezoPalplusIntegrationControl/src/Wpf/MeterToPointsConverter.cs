namespace Telbezo.Palplus.Integration.Controls.Wpf
{
   using System;
   using System.Windows;
   using System.Windows.Data;

   /// <summary>
   /// Converts from Meter to DIP (density independent pixel).
   /// </summary>
   public class MeterToPointsConverter : IValueConverter
   {
      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public const double MeterToPoints = 3779.527559055118;

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      private static readonly MeterToPointsConverter instance = new MeterToPointsConverter();

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public static MeterToPointsConverter Instance
      {
         // Shared stateless instance, so XAML can reference one converter instead of creating one
         // per binding.
         get
         {
            return instance;
         }
      }

      /// <summary>
      /// Convert meter to DIP (density independent pixel).
      /// </summary>
      /// <param name="value">The meter value to convert to DIP.</param>
      /// <param name="targetType">Type to convert to.</param>
      /// <param name="parameter">An optional parameter.</param>
      /// <param name="culture">The culture.</param>
      /// <returns>The converted value in DIP (density independent pixel).</returns>
      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         // Unboxing requires a boxed double: null throws NullReferenceException and an int or
         // string throws InvalidCastException.
         Double doubleValue = (double)value;

         return MeterToPoints * doubleValue;
      }

      /// <summary>
      /// Convert DIP (density independent pixel) to meter.
      /// </summary>
      /// <param name="value">The DIP (density independent pixel) value to convert to meter.</param>
      /// <param name="targetType">Type to convert to.</param>
      /// <param name="parameter">An optional parameter.</param>
      /// <param name="culture">The culture.</param>
      /// <returns>The converted value in meter.</returns>
      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         Double doubleValue = (double)value;

         return doubleValue / MeterToPoints;
      }
   }
}
