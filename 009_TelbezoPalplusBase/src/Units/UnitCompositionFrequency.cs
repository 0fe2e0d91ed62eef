/*
 * Models frequency as a composed unit with no multiplier units and one time unit as its divisor,
 * with Hz as the base. The string constructor first runs the parameterless one to wire the shared
 * tables, then reads the factor and offset at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionFrequency : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "Hz", "kHz", "MHz" };
        /// <summary>
        /// Each factor converts the symbol at the same index to Hz.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E3, 1E6 };
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionFrequency()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "Hz";

            // SI-based Units
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionFrequency(string unit)
            : this()
        {
            // For "MHz", index 2 gives 1E6, so 2 MHz is 2,000,000 Hz.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
