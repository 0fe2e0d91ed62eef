/*
 * Models acceleration as a composed unit, one length over two time units, with m/s2 as the base.
 * The string constructor first runs the parameterless one, which wires the shared tables. It then
 * reads the factor and offset at the index of the requested symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionAcceleration : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "m/s2", "cm/s2", "mm/s2" };
        /// <summary>
        /// Each factor converts the symbol at the same index to m/s2.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-2, 1E-3 };
        /// <summary>
        /// The new array is filled with zeros, so every symbol here converts by scaling alone.
        /// </summary>
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionAcceleration()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "m/s2";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionAcceleration(string unit)
            : this()
        {
            // For "mm/s2", index 2 gives 1E-3, so 4000 mm/s2 is 4 m/s2.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
