/*
 * Models jerk as a composed unit, one length over three time units, with m/s3 as the base. The
 * string constructor runs the parameterless one first, which wires the shared static tables, then
 * reads the factor and offset at the index of the requested symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionJerk : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "m/s3", "cm/s3", "mm/s3" };
        /// <summary>
        /// Each factor converts the symbol at the same index to m/s3.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-2, 1E-3 };
        /// <summary>
        /// Zero-filled, so every jerk symbol converts by scaling only.
        /// </summary>
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionJerk()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "m/s3";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionJerk(string unit)
            : this()
        {
            // For "cm/s3", index 1 gives 1E-2, so 300 cm/s3 is 3 m/s3.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
