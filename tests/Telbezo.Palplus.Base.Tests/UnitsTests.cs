/*
 * Tests the unit system. UnitPool turns symbol text, including composite expressions, into cached
 * Unit objects that convert to SI and to engineering form. Quantity pairs a value with a unit and
 * supports arithmetic, comparison, conversion and formatting. Unknown symbols throw UnitException,
 * and dimensions that don't match throw ArgumentException on addition and ordering but compare
 * unequal under ==. Temperatures convert with an offset.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class UnitsTests
    {
        [Fact]
        public void UnitsAndQuantitiesParseConvertCalculateCompareAndFormat()
        {
            // A listed composite and its SI form.
            Unit flow = UnitPool.GetUnit("mL/min");
            // 1 mL/min is 1 mL per 60 s, so in its SI form, mL/s, it is 1/60.
            Assert.Equal(1.0 / 60.0, flow.ConvertToSI(1.0), 12);
            Assert.Equal("mL/s", flow.SIUnit.UnitSymbol);
            // A second lookup of the same text returns the same instance, so units are pooled.
            Assert.Same(flow, UnitPool.GetUnit("mL/min"));

            // Engineering presentation picks the symbol that keeps the value between 1 and 1000.
            Unit engUnit;
            // 0.0025 m is below 1, so it is shown as 2.5 mm.
            double eng = UnitPool.GetUnit("m").ConvertToENG(0.0025, out engUnit);
            Assert.Equal("mm", engUnit.UnitSymbol);
            Assert.Equal(2.5, eng, 12);

            // Arithmetic: 30 mL/min over 2 min is 60 mL; km/h and m/s compare by SI value.
            Quantity volume = new Quantity(30, "mL/min") * new Quantity(2, "min");
            Assert.Equal(60, volume.ValueIn("mL"), 9);
            // 36 km/h is 36000 m over 3600 s, which is 10 m/s.
            Assert.True(new Quantity(36, "km/h") == new Quantity(10, "m/s"));
            Assert.Equal(1609.344, new Quantity(1, "mile").ValueIn("m"), 9);
            // 1 cm is 10 mm, which is more than 9 mm.
            Assert.True(new Quantity(1, "cm") > new Quantity(9, "mm"));
            Assert.Equal(1.5, (new Quantity(1, "m") + new Quantity(500, "mm")).ValueIn("m"), 12);
            Assert.Equal("2.5 mm", new Quantity(2.5, "mm").ToString());

            // A composite written as an expression converts by the product of its parts.
            Quantity acceleration = new Quantity(2000, "mm/s^2");
            // 2000 mm/s^2 is 2 m/s2, so "s^2" and "s2" are read as the same power.
            Assert.Equal(2.0, acceleration.ValueIn("m/s2"), 12);
            Assert.True(UnitPool.GetUnit("mm/s^2").IsUnitCompatible(UnitPool.GetUnit("m/s2")));
            // m/s has only the first power of time, so the units differ.
            Assert.False(UnitPool.GetUnit("mm/s^2").IsUnitCompatible(UnitPool.GetUnit("m/s")));
        }

        [Fact]
        public void UnknownUnitTextIsRejected()
        {
            Assert.Throws<UnitException>(() => UnitPool.GetUnit("furlong"));
            // One unknown part makes the whole composite fail.
            Assert.Throws<UnitException>(() => new Quantity(1, "mm/fortnight"));
        }

        [Fact]
        public void IncompatibleQuantitiesAreNotAddedOrCompared()
        {
            Assert.Throws<ArgumentException>(() => new Quantity(1, "m") + new Quantity(1, "s"));
            Assert.Throws<ArgumentException>(() => new Quantity(1, "m") < new Quantity(1, "s"));
            // Equality does not throw for mismatched dimensions; it gives false.
            Assert.False(new Quantity(1, "m") == new Quantity(1, "s"));
        }

        [Fact]
        public void TemperaturesConvertWithOffsetAndAddAsKelvin()
        {
            // 20 °C plus 273.15 is 293.15 K.
            Assert.Equal(293.15, new Quantity(20, "°C").ValueSI, 9);
            // 20 times 9/5 plus 32 is 68 °F.
            Assert.Equal(68, new Quantity(20, "°C").ValueIn("°F"), 9);
            // 20 °C plus 5 dK gives 298.15 in SI, and the result is expressed in K rather than °C.
            Quantity sum = new Quantity(20, "°C") + new Quantity(5, "dK");
            Assert.Equal("K", sum.Unit.UnitSymbol);
            Assert.Equal(298.15, sum.ValueSI, 9);
        }
    }
}
