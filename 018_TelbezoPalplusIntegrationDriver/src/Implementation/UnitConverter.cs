/*
 * Turns parameter values, either Quantity objects or plain convertible values, into numbers in a
 * requested unit. It also reads a Quantity's unit symbol or its number while passing other values
 * through unchanged.
 */
using System;
using Telbezo.Palplus.Base.Units;
using System.Globalization;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    class UnitConverter
    {
        /// <summary>
        /// A Quantity goes through its SI value into the target unit, after checks that the unit is
        /// known and of a compatible kind. Any other IConvertible value is taken to be in SI
        /// already.
        /// </summary>
        public static double ConvertTo(object value, string unit)
        {
            if (value is Quantity)
            {
                Quantity quantity = (Quantity)value;

                Unit sourceUnit = quantity.Unit;
                Unit targetUnit = UnitPool.GetUnit(unit);

                if (targetUnit == null)
                {
                    throw new ArgumentException("The specified unit is not supported.");
                }

                if (!targetUnit.IsUnitCompatible(sourceUnit))
                {
                    throw new ArgumentException("The specified unit is not compatible to the unit of this parameter.");
                }

                Unit convertUnit = UnitPool.GetUnit(unit);
                double convertedValue = convertUnit.ConvertFromSI(quantity.ValueSI);
                Quantity convertedQuantity = new Quantity(convertedValue, unit);
                return convertedQuantity.ValueUnit;
            }
            else if(value is IConvertible)
            {
                // Invariant culture makes text such as "1.5" parse with a dot whatever the
                // machine's locale. The number is then converted from SI into the requested unit.
                double doubleValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                Unit convertUnit = UnitPool.GetUnit(unit);
                return convertUnit.ConvertFromSI(doubleValue);
            }

            // Reached for null and for values that are neither Quantity nor IConvertible.
            throw new InvalidOperationException(string.Format("The value {0} connot be converted to the specified unit.", value));
        }

        public static string GetUnit(object valueObject)
        {
            if (!(valueObject is Quantity))
            {
                // A non-quantity and a quantity without a unit both give null, so the caller
                // cannot tell these cases apart.
                return null;
            }

            Quantity valueQuantity = (Quantity)valueObject;
            if (valueQuantity.Unit == null)
            {
                return null;
            }

            return valueQuantity.Unit.UnitSymbol;
        }

        public static object ToValue(object valueObject)
        {
            if (!(valueObject is Quantity))
            {
                return valueObject;
            }

            // ValueUnit is the number in the quantity's own unit, not in SI.
            return ((Quantity)valueObject).ValueUnit;
        }
    }
}
