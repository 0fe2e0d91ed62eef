/*
 * Models inductance as a composed unit, voltage times time over current, with H as the base. The
 * string constructor chains to the parameterless one, so the tables shared by all instances are in
 * place before it looks up the factor and offset for the symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionInductance : UnitComposition
    {
        /// <summary>
        /// µH and uH are two spellings that map to the same factor, 1E-6, so either one is
        /// accepted.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "H", "mH", "µH", "uH" };
        /// <summary>
        /// Each factor converts the symbol at the same index to H.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-3, 1E-6, 1E-6 };
        protected static double[] CompositionOffsets = new double[4];
        public UnitCompositionInductance()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "H";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitVoltage());
            this.MultiplierUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitCurrent());
            this.allowSimplify = false;
        }

        public UnitCompositionInductance(string unit)
            : this()
        {
            // For "mH", index 1 gives 1E-3, so 250 mH is 0.25 H.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
