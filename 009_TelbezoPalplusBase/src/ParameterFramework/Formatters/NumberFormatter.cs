using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// Basic number formatter that formats numbers using c# formatting.
    /// </summary>
    [Serializable]
    public class NumberFormatter : IValueFormatter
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
        /// <param name="unitString">the unit string.</param>
        public void Format(double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            // Uses the current culture and shows at most three decimals, so 1.23456 becomes
            // "1.235". The unit is always empty here.
            numberString = string.Format("{0:0.###}", value);
            unitString = string.Empty;
        }

        #endregion
    }
}
