namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    using System;

    /// <summary>
    /// Maps the chart's zoom slider, which moves on a decimal log scale, to the zoom factor and back.
    /// </summary>
    public static class LogScaleToZoomFactorConverter
    {
        public static double Convert(double logScale)
        {
            return Math.Pow(10.0, logScale);
        }

        public static double ConvertBack(double zoomFactor)
        {
            return Math.Log10(zoomFactor);
        }
    }
}
