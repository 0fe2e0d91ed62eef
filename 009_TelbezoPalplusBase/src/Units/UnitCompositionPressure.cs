/*
 * Models pressure as a composed unit, mass over one length and two time units, with Pa as the
 * base. The string constructor chains to the parameterless one, so the shared tables exist before
 * it looks up the factor and offset for the symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionPressure : UnitComposition
    {
        /// <summary>
        /// hPa and mbar are different symbols with the same factor, 1E2. psi uses about 6894.76 Pa.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "Pa", "hPa", "kPa", "bar", "mbar", "psi" };
        /// <summary>
        /// Each factor converts the symbol at the same index to Pa.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E2, 1E3, 1E5, 1E2, 6894.757293168 };
        protected static double[] CompositionOffsets = new double[6];
        public UnitCompositionPressure()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "Pa";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitMass());
            this.DivisorUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionPressure(string unit)
            : this()
        {
            // For "bar", index 3 gives 1E5, so 2.5 bar is 250000 Pa.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
