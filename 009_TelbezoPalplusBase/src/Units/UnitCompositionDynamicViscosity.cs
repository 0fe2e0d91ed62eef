/*
 * Models dynamic viscosity as a composed unit, mass over length and time, with Pa*s as the base.
 * The string constructor chains to the parameterless one, so the shared tables are ready before it
 * looks up the factor and offset of the symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionDynamicViscosity : UnitComposition
    {
        /// <summary>
        /// mPa*s and cP are listed separately but share the factor 1E-3.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "Pa*s", "mPa*s", "cP" };
        /// <summary>
        /// Each factor converts the symbol at the same index to Pa*s.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-3, 1E-3 };
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionDynamicViscosity()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "Pa*s";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitMass());
            this.DivisorUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionDynamicViscosity(string unit)
            : this()
        {
            // For "cP", index 2 gives 1E-3, so 1000 cP is 1 Pa*s.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
