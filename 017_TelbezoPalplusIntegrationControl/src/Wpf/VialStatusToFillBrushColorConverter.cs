namespace Telbezo.Palplus.Integration.Controls.Wpf
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Globalization;
   using System.Windows;
   using System.Windows.Data;
   using System.Windows.Media;

   using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

   /// <summary>
   /// Converts from a <see cref="VialStates"/> value to a radial gradient <see cref="Brush"/>.
   /// <see cref="VialStates.None"/> uses <see cref="StartColor"/> and <see cref="StopColor"/>; for the other
   /// states the stop selected by <see cref="StatusColoringGradient"/> gets the status color:
   /// <code>
   /// {
   ///    {VialStates.WaitingOnAnalysis, Colors.LightSteelBlue}, 
   ///    {VialStates.WaitingOnHandling, Colors.Chocolate}, 
   ///    {VialStates.Finished, Colors.Green}, 
   ///    {VialStates.Error, Colors.Red}
   /// }
   /// </code>
   /// </summary>
   [ValueConversion(typeof(bool), typeof(Brush))]
   public sealed class VialStatusToFillBrushColorConverter : IValueConverter
   {
      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public StatusColorGradient StatusColoringGradient { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public Color StartColor { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public Color StopColor { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public double? StartOffset { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public double? StopOffset { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public Point? GradientOrigin { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public Point? GradientCenter { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public double? GradientRadiusX { get; set; }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      public double? GradientRadiusY { get; set; }

      /// <summary>
      /// Constructor
      /// </summary>
      public VialStatusToFillBrushColorConverter()
      {
         // By default the status color replaces the start (inner) stop, and VialStates.None keeps
         // the light-to-dark gray pair.
         this.StatusColoringGradient = StatusColorGradient.Start;
         this.StartColor = Color.FromRgb(211, 211, 211);
         this.StopColor = Color.FromRgb(78, 78, 78);
      }

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      private readonly Dictionary<VialStates, Brush> brushes = new Dictionary<VialStates, Brush>();

      /// <summary>
      /// Eigenschaft des Objektes
      /// </summary>
      private readonly VialStatusToColorConverter colorConverter = new VialStatusToColorConverter();

      /// <summary>
      /// Convert <see cref="VialStates"/> to <see cref="Brush"/>.
      /// </summary>
      /// <param name="value">An <see cref="VialStates"/> value.</param>
      /// <param name="targetType">Type to convert to. <see cref="Brush"/>.</param>
      /// <param name="parameter">An optional parameter.</param>
      /// <param name="culture">The culture.</param>
      /// <returns>The converted <see cref="Brush"/> value.</returns>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Null or any non-VialStates value falls back to the None brush instead of throwing, so a
         // binding with no value still draws a gray vial.
         if (!(value is VialStates))
         {
            return this.GetBrush(VialStates.None); // handles null or other types I can't know about
         }

         var vialState = (VialStates)value;
         return this.GetBrush(vialState);
      }

      /// <summary>
      /// Brushes are cached per state, so every call for that state returns the same instance.
      /// Property changes made after a state's first conversion never reach its cached brush.
      /// </summary>
      private Brush GetBrush(VialStates vialState)
      {
         Brush brush = null;
         if (!this.brushes.TryGetValue(vialState, out brush))
         {
            brush = this.CreateBrush(vialState);
            this.brushes[vialState] = brush;
         }

         return brush;
      }

      /// <summary>
      /// Builds a two-stop radial gradient. Offsets and geometry left null keep the
      /// RadialGradientBrush and GradientStop defaults.
      /// </summary>
      private Brush CreateBrush(VialStates vialState)
      {
         var startStop = new GradientStop();
         if (this.StartOffset.HasValue)
         {
            startStop.Offset = this.StartOffset.Value;
         }

         startStop.Color = this.StartColor;

         var stopStop = new GradientStop();
         if (this.StopOffset.HasValue)
         {
            stopStop.Offset = this.StopOffset.Value;
         }

         stopStop.Color = this.StopColor;

         var brush = new RadialGradientBrush();
         if (this.GradientOrigin.HasValue)
         {
            brush.GradientOrigin = this.GradientOrigin.Value;
         }

         if (this.GradientCenter.HasValue)
         {
            brush.Center = this.GradientCenter.Value;
         }

         if (this.GradientRadiusX.HasValue)
         {
            brush.RadiusX = this.GradientRadiusX.Value;
         }

         if (this.GradientRadiusY.HasValue)
         {
            brush.RadiusY = this.GradientRadiusY.Value;
         }

         // This aliases one of the two stops, so a status color overwrites StartColor or StopColor
         // on that stop only and the other stop keeps its configured color.
         var gradient = startStop;
         if (this.StatusColoringGradient == StatusColorGradient.Stop)
         {
            gradient = stopStop;
         }

         switch (vialState)
         {
            case VialStates.None:
               startStop.Color = this.StartColor;
               stopStop.Color = this.StopColor;
               break;

            case VialStates.WaitingOnAnalysis:
               gradient.Color = Colors.LightSteelBlue;
               break;

            case VialStates.WaitingOnHandling:
               gradient.Color = Colors.Chocolate;
               break;

            case VialStates.Finished:
               gradient.Color = Colors.Green;
               break;

            case VialStates.Error:
               gradient.Color = Colors.Red;
               break;

            // An undefined enum value throws here, before anything is cached, so each later call
            // for it throws again.
            default:
               throw new ArgumentOutOfRangeException("Invalid VialState");
         }

         // Start stop is added before stop stop, matching the collection order WPF renders in.
         brush.GradientStops = new GradientStopCollection();
         brush.GradientStops.Add(startStop);
         brush.GradientStops.Add(stopStop);

         return brush;
      }

      /// <summary>
      /// Convert <see cref="Brush"/> to <see cref="VialStates"/>.
      /// </summary>
      /// <param name="value">A <see cref="Brush"/> value.</param>
      /// <param name="targetType">Type to convert to. <see cref="VialStates"/>.</param>
      /// <param name="parameter">An optional parameter.</param>
      /// <param name="culture">The culture.</param>
      /// <returns>The converted <see cref="VialStates"/> value.</returns>
      /// <exception cref="NotImplementedException"></exception>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
