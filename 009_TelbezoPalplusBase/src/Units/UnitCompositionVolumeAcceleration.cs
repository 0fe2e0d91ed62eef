/*
 * Models volume acceleration as a composed unit, one volume over two time units. The base is
 * mL/s2, not m3/s2. The string constructor runs the parameterless one first, which wires the
 * shared tables, then takes the factor and offset at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionVolumeAcceleration : UnitComposition
    {
        /// <summary>
        /// µL/s2 and uL/s2 are two spellings with the same factor.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "mL/s2", "L/s2", "µL/s2", "uL/s2", "nL/s2", "m3/s2" };
        /// <summary>
        /// Each factor converts the symbol at the same index to mL/s2.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E3, 1E-3, 1E-3, 1E-6, 1E6 };
        protected static double[] CompositionOffsets = new double[6];
        public UnitCompositionVolumeAcceleration()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "mL/s2";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitVolume());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionVolumeAcceleration(string unit)
            : this()
        {
            // For "L/s2", index 1 gives 1E3, so 2 L/s2 is 2000 mL/s2. "m3/s2" gives 1E6.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
