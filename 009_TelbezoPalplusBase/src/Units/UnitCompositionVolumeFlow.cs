/*
 * Models volume flow as a composed unit, one volume over one time unit, with mL/s as the base. The
 * string constructor chains to the parameterless one, so the shared tables are set before it looks
 * up the factor and offset for the given symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionVolumeFlow : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "mL/s", "L/s", "µL/s", "uL/s", "nL/s", "mL/min", "µL/min", "uL/min", "m3/s" };
        /// <summary>
        /// Each factor converts the symbol at the same index to mL/s.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E3, 1E-3, 1E-3, 1E-6, 1.0 / 60.0, 1E-3 / 60.0, 1E-3 / 60.0, 1E6 };
        /// <summary>
        /// Nine zero entries keep the offsets the same length as the nine symbols.
        /// </summary>
        protected static double[] CompositionOffsets = new double[9];
        public UnitCompositionVolumeFlow()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "mL/s";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitVolume());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionVolumeFlow(string unit)
            : this()
        {
            // For "mL/min", index 5 gives 1/60, so 30 mL/min is 0.5 mL/s. "µL/min" is a thousand
            // times smaller.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
