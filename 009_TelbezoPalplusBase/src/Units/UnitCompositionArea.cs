/*
 * Models area as a composed unit, the product of two lengths, with m2 as the base. The string
 * constructor first runs the parameterless one, which wires the shared tables. It then picks the
 * factor and offset at the index of the given symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionArea : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "m2", "cm2", "mm2" };
        /// <summary>
        /// Each factor converts the symbol at the same index to m2.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-4, 1E-6 };
        /// <summary>
        /// The array is zero-filled, so area conversions only scale.
        /// </summary>
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionArea()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "m2";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitLength());
            this.MultiplierUnits.Add(new UnitLength());
            this.allowSimplify = false;
        }

        public UnitCompositionArea(string unit)
            : this()
        {
            // For "cm2", index 1 gives 1E-4, so 5000 cm2 is 0.5 m2.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
