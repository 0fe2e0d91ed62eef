/*
 * Models speed as a composed unit, one length over one time unit, with m/s as the base. The string
 * constructor chains to the parameterless one, so the shared symbol, factor and offset tables are
 * set before it looks up the requested symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionSpeed : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "m/s", "cm/s", "mm/s", "µm/s", "um/s", "mm/min", "km/h" };
        /// <summary>
        /// Each factor converts the symbol at the same index to m/s.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-2, 1E-3, 1E-6, 1E-6, 1E-3 / 60.0, 1.0 / 3.6 };
        /// <summary>
        /// Zero-filled, so speed conversions only scale.
        /// </summary>
        protected static double[] CompositionOffsets = new double[7];
        public UnitCompositionSpeed()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "m/s";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionSpeed(string unit)
            : this()
        {
            // For "km/h", index 6 gives 1/3.6, so 36 km/h is 10 m/s. For "mm/min", 60000 mm/min is
            // 1 m/s.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
