using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// Number formatter that uses a fixed number of significant digits.
    /// </summary>
    [Serializable]
    public class AbsolutePrecisionNumberFormatter : IValueFormatter
    {
        #region IValueFormatter Members

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value.</param>
        /// <param name="incrementValue">The increment Value.</param>
        /// <param name="unit">The unit in wich the value is displayed.</param>
        /// <param name="numberString">The number string.</param>
        /// <param name="unitString">The unit string.</param>
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            // Only the unit is checked; the min and max values are ignored.
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }

            Unit retUnit;

            var precision = unit.Precision;

            // Prevent Double.Round from throwing an ArgumentOutOfRangeException
            if (unit.Precision > 15)
            {
                precision = 10;
            }

            // Tests the value converted from SI, but formats a value converted to the engineering
            // unit; the zero case takes its unit from the increment value.
            if (Math.Round(unit.ConvertFromSI(value), precision) == 0.0)
            {
                unit.ConvertToENG(incrementValue, out retUnit);
                numberString = "0";
            }
            else
            {
                var v = Math.Round(unit.ConvertToENG(value, out retUnit), precision);

                // Shifts the number of decimals by the prefix magnitude. For example, precision 3
                // with Factor 0.001 gives 3 + (-3) = 0 decimals, and the result is never negative.
                int digits = Math.Max((precision + (int)Math.Log10(retUnit.Factor)), 0);

                numberString = string.Format("{0:f" + digits + "}", v);
            }
            unitString = retUnit.UnitSymbol;
        }
        #endregion

    }
}
