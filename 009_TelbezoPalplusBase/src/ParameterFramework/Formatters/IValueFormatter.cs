using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// Interface that describes a value formatter.
    /// </summary>
    public interface IValueFormatter
    {
        /// <summary>
        /// Formats a parameter value based on its boundaries.
        /// </summary>
        /// <param name="value">The value</param>
        /// <param name="minValue">The minimum allowed value.</param>
        /// <param name="maxValue">The maximum allowed value.</param>
        /// <param name="incrementValue">The increment value.</param>
        /// <param name="unit">The unit of the value and bounds.</param>
        /// <param name="numberString">The formatted number string.</param>
        /// <param name="unitString">The formatted unit string.</param>
        void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString);
    }
}
