/*
 * Models a volts-per-hertz ratio as a composed unit, voltage times time, with V/Hz as the base.
 * The string constructor chains to the parameterless one, so the shared tables are ready before it
 * looks up the factor and offset for the requested symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionVoltsPerHertzRatio : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "V/Hz", "mV/Hz" };
        /// <summary>
        /// Each factor converts the symbol at the same index to V/Hz.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-3 };
        /// <summary>
        /// Two zero entries, one for each symbol.
        /// </summary>
        protected static double[] CompositionOffsets = new double[2];
        public UnitCompositionVoltsPerHertzRatio()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "V/Hz";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitVoltage());
            this.MultiplierUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionVoltsPerHertzRatio(string unit)
            : this()
        {
            // For "mV/Hz", index 1 gives 1E-3, so 500 mV/Hz is 0.5 V/Hz.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
