/*
 * Models force as a composed unit, mass times length over two time units, with N as the base. The
 * string constructor chains to the parameterless one, so the shared symbol, factor and offset
 * tables are set before it looks up the entry for the given symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionForce : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "N", "mN", "kN" };
        /// <summary>
        /// Each factor converts the symbol at the same index to N.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-3, 1E3 };
        /// <summary>
        /// The array is all zeros, so conversions only scale.
        /// </summary>
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionForce()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "N";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitMass());
            this.MultiplierUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionForce(string unit)
            : this()
        {
            // For "kN", index 2 gives 1E3, so 3 kN is 3000 N.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
