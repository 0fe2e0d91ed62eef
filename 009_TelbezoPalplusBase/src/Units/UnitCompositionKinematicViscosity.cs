/*
 * Models kinematic viscosity as a composed unit, two lengths over one time unit, with m2/s as the
 * base. The string constructor chains to the parameterless one, so the shared tables are set
 * before it picks the factor and offset for the given symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionKinematicViscosity : UnitComposition
    {
        /// <summary>
        /// cSt shares the 1E-6 factor of mm2/s, and St is one hundred times larger.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "m2/s", "mm2/s", "cSt", "St" };
        /// <summary>
        /// Each factor converts the symbol at the same index to m2/s.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-6, 1E-6, 1E-4 };
        protected static double[] CompositionOffsets = new double[4];
        public UnitCompositionKinematicViscosity()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "m2/s";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitLength());
            this.MultiplierUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionKinematicViscosity(string unit)
            : this()
        {
            // For "St", index 3 gives 1E-4, so 2 St is 2E-4 m2/s.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
