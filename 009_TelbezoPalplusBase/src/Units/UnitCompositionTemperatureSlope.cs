/*
 * Models a temperature rate as a composed unit, a temperature difference over one time unit, with
 * K/s as the base. The string constructor first runs the parameterless one to wire the shared
 * tables, then reads the factor and offset at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionTemperatureSlope : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "K/s", "°C/s", "°F/s", "K/min" };
        /// <summary>
        /// Each factor converts the symbol at the same index to K/s.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1.0, 5.0 / 9.0, 1.0 / 60.0 };
        protected static double[] CompositionOffsets = new double[4];
        public UnitCompositionTemperatureSlope()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "K/s";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitTemperatureDifference());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionTemperatureSlope(string unit)
            : this()
        {
            // For "K/min", index 3 gives 1/60, so 120 K/min is 2 K/s.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
