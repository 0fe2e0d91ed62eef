/*
 * Wraps one parameter description for the method editor and keeps its current value in paramValue,
 * which holds whatever the view or defaults supplied until GetValue converts it to a double or int
 * in place. SetInitialValue fills paramValue from a given value or the description's default, runs
 * CheckInputValue and then records initialValue, which IsDirty compares against. DefaultValue and
 * SetToDefault convert SI defaults into the parameter's unit for display. CheckInputValue parses
 * the text form, then uses GetValue to get an SI value for the bound checks. NearlyEqual supplies
 * the tolerant comparison used for dirtiness and bounds.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    public class ParameterViewModel : ParameterViewModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof (ParameterViewModel).FullName);
        /// <summary>
        /// Raw current value: a string from input or SetInitialValue, the description's default
        /// object, or a Double or Int32 once GetValue has converted it.
        /// </summary>
        private object paramValue;

        internal ParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        {
        }

        #region Properties and methods of IParameterViewModel

        public override String DefaultValue
        {
            get
            {
                //Get default value from the parameter description. The returned default value is in SI-units. 
                //The value is converted to the adapted unit for gui presentation.
                if (parameterDescription.HasDefault)
                {
                    // With a unit, the SI default is converted to the display unit before being
                    // formatted with the current culture; without a default the result is an empty
                    // string.
                    if (ParameterDescription.HasUnit)
                        return Convert.ToString(Unit.ConvertFromSI(Convert.ToDouble(parameterDescription.DefaultValue)));
                    else
                        return Convert.ToString(parameterDescription.DefaultValue);
                }
                return String.Empty;
            }
        }

        public override Object Value
        {
            get
            {
                return paramValue;
            }
            set
            {
                paramValue = value;
                OnPropertyChanged("Value");
            }
        }

        public override Boolean IsDirty
        {
            get
            {
                // Doubles are compared with NearlyEqual after converting initialValue with the
                // current culture, so an initial "1.5" and a current 1.5 count as unchanged in a
                // culture that uses '.' as the decimal separator.
                if (Value is Double)
                    return !NearlyEqual(Convert.ToDouble(initialValue, CultureInfo.CurrentCulture), (Double)paramValue);
                
                return !Object.Equals(initialValue, paramValue);
            }
        }

        public override void SetInitialValue(Object value)
        {
            // A null value means no stored value exists, so the description's default is used, in
            // display units and as a current-culture string when the parameter has a unit.
            if (value == null)
            {
                // Initial Value is default if at this point the paramter value is null.
                if (HasUnit)
                {
                    Unit unit = Unit;
                    var quant = new Quantity(Unit.ConvertFromSI(Convert.ToDouble(parameterDescription.DefaultValue)), unit);
                    paramValue = Unit.ConvertFromSI(quant.ValueSI).ToString(CultureInfo.CurrentCulture);
                }
                else
                    paramValue = parameterDescription.DefaultValue;
            }
            else
            {
                // A Quantity is reduced to its SI value converted into this parameter's unit and
                // stored as a current-culture string.
                if (value is Quantity)
                    paramValue = Unit.ConvertFromSI(((Quantity)value).ValueSI).ToString(CultureInfo.CurrentCulture);
                else
                    paramValue = value;
            }
            // The result is discarded, but for a bounded double this call runs GetValue, which may
            // replace paramValue with a Double; initialValue is read afterwards so it holds that
            // converted form.
            CheckInputValue();
            //set initial value for IsDirty check
            initialValue = Value;
        }

        /// <summary>
        /// Converts paramValue in place to the description's numeric type using the current
        /// culture, so later reads of Value see the converted number; a parse failure surfaces as
        /// InvalidOperationException.
        /// </summary>
        public override Object GetValue()
        {
            try
            {
                if (ParameterDescription.ValueType == typeof (double))
                {
                    try
                    {
                        paramValue = Convert.ToDouble(paramValue, CultureInfo.CurrentCulture);
                    }
                    catch (FormatException)
                    {
                        throw new InvalidOperationException("wrong number format");
                    }
                }
                else if (ParameterDescription.ValueType == typeof (int))
                {
                    try
                    {
                        paramValue = Convert.ToInt32(paramValue, CultureInfo.CurrentCulture);
                    }
                    catch (FormatException)
                    {
                        throw new InvalidOperationException("wrong number format");
                    }
                }

                // With a unit the number is wrapped in a Quantity of this parameter's unit;
                // otherwise the plain value is returned.
                if (HasUnit)
                    return new Quantity((double) paramValue, Unit);

                return Value;
            }
            catch (FormatException)
            {
                return parameterDescription.DefaultValue;
                    // for only a few workspace file this will happen. We can ignore it.
            }
        }

        public override void SetToDefault()
        {
            // Does nothing when the description has no default; otherwise assigns through Value so
            // PropertyChanged fires, giving a Double in display units when a unit is set.
            if (parameterDescription.HasDefault)
            {
                if (HasUnit && Unit != null)
                {
                    SIDerivedUnit tmp = Unit.SIUnit;
                    Value = Unit.ConvertFromSI(Convert.ToDouble(parameterDescription.DefaultValue));
                }
                else
                    Value = parameterDescription.DefaultValue;
            }
        }

        /// <summary>
        /// Returns true for types other than double and int, and false when the text does not parse
        /// or a bounded value lies outside the description's MinValue..MaxValue range.
        /// </summary>
        public override Boolean CheckInputValue()
        {
            try
            {
                if (ParameterDescription.ValueType == typeof (Double))
                {
                    double number;
                    if (!Double.TryParse(Convert.ToString(Value), out number))
                        return false;

                    if (!ParameterDescription.HasBounds) return true;
                    if (paramValue == null) return false;
                    // The bound check works in SI: a Quantity contributes its ValueSI, a unitless
                    // value its plain double.
                    double valueInSI;
                    if (parameterDescription.HasUnit)
                        valueInSI = ((Quantity)GetValue()).ValueSI;
                    else
                        valueInSI = (double)GetValue();

                    //Compare relative differences instead of absolute values.
                    if (NearlyEqual(valueInSI, (Double)ParameterDescription.MinValue)
                        || NearlyEqual(valueInSI, (Double)ParameterDescription.MaxValue))
                        return true;

                    return !(valueInSI < (Double)ParameterDescription.MinValue ||
                             valueInSI > (Double)ParameterDescription.MaxValue);
                }
                if (ParameterDescription.ValueType == typeof (Int32))
                {
                    int number;
                    if (!Int32.TryParse(Convert.ToString(Value), out number))
                        return false;

                    if (!ParameterDescription.HasBounds) return true;
                    if (paramValue == null) return false;

                    // Integer bounds are inclusive, so with MinValue 1 and MaxValue 10 the inputs
                    // 1 and 10 pass and 11 fails.
                    return !(number < (Int32)ParameterDescription.MinValue || number > (Int32)ParameterDescription.MaxValue);
                }
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Equality with a relative tolerance of 1E-13, for example 1 and 1+1E-14 give 1E-14/2 =
        /// 5E-15 and count as equal.
        /// </summary>
        public static Boolean NearlyEqual(Double a, Double b)
        {
            double absA = Math.Abs(a);
            double absB = Math.Abs(b);
            double diff = Math.Abs(a - b);

            // When either value is zero the relative test cannot be used, so an absolute
            // difference below 1E-26 decides, e.g. 0 and 1E-27 are equal.
            if(a*b == 0)
                return diff < 1E-26;

            return diff / (absA + absB) < 1E-13;
        }

        #endregion
    }
}
