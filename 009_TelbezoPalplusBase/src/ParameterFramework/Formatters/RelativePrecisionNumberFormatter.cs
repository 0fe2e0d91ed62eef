/*
 * Converts a value to an engineering-scaled unit through Unit.ConvertToENG and formats it with a
 * number of decimals chosen from the scaled value's size. An exact zero is shown as "0" with the
 * unit the increment would scale to.
 */
using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// A number formatter that uses variable precision. 
    /// </summary>
    [Serializable]
    public class RelativePrecisionNumberFormatter : IValueFormatter
    {

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value.</param>
        /// <param name="incrementValue">The increment Value.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="numberString">The number string.</param>
        /// <param name="unitString">The unit string.</param>
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }
            Unit retUnit;
            int precision = 0;

            var prec = unit.Precision;

            // Prevent Double.Round from throwing an ArgumentOutOfRangeException
            if (unit.Precision > 15)
            {
                // Math.Round accepts at most 15 decimals, so larger unit precisions are capped at
                // 10.
                prec = 10;
            }
            // Only an exact zero takes this path; a tiny nonzero value that rounds to 0 below
            // still goes through the precision rules.
            if (value == 0.0)
            {
                unit.ConvertToENG(incrementValue, out retUnit);
                numberString = "0";
                unitString = retUnit.UnitSymbol;
                return;
            }

            var v = Math.Round(unit.ConvertToENG(value, out retUnit), prec);
            Unit incUnit;
            // Converts the increment only to learn its engineering unit, incUnit, for the
            // comparison below.
            Math.Round(unit.ConvertToENG(incrementValue, out incUnit), prec);
            // When value and increment scale to the same unit symbol and the rounded value is
            // nonzero and below 1000 in magnitude, no decimals are shown; for example, 12.34
            // becomes "12".
            if (retUnit.UnitSymbol.Equals(incUnit.UnitSymbol) && Math.Abs(v) > 0.0 && Math.Abs(v) < 1000.0)
            {
               precision = 0;
            }
            else
                {
                    // Otherwise decimals shrink as magnitude grows: a rounded 0.5 gets 3 decimals,
                    // 5.678 gives "5.68", 56.78 gives "56.8", and 100 or more gets none.
                    if (Math.Abs(v) < 1.0)
                    {
                        precision = 3;
                    }
                    else 
                    {
                        if (Math.Abs(v) < 10.0)
                        {
                            precision = 2;
                        }
                        else 
                        {
                            if (Math.Abs(v) < 100)
                            {
                                precision = 1;
                            }
                            else
                            {
                                precision = 0;
                            }
                        }
                    }
                }
            unitString = retUnit.UnitSymbol;
            numberString = string.Format("{0:f" + precision + "}", v);
        }
    }
}
