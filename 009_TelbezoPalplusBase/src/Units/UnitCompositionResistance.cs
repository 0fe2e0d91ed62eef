/*
 * Models electrical resistance as a composed unit, voltage over current, with Ω as the base. The
 * string constructor runs the parameterless one first to wire the shared tables, then takes the
 * factor and offset at the index of the given symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionResistance : UnitComposition
    {
        /// <summary>
        /// Each Ω symbol has an "Ohm" spelling beside it with the same factor, so plain-letter
        /// input works too.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "Ω", "Ohm", "kΩ", "kOhm", "MΩ", "MOhm" };
        /// <summary>
        /// Each factor converts the symbol at the same index to Ω.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1.0, 1E3, 1E3, 1E6, 1E6 };
        protected static double[] CompositionOffsets = new double[6];
        public UnitCompositionResistance()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "Ω";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitVoltage());
            this.DivisorUnits.Add(new UnitCurrent());
            this.allowSimplify = false;
        }

        public UnitCompositionResistance(string unit)
            : this()
        {
            // For "kOhm", index 3 gives 1E3, so 4.7 kOhm is 4700 Ω.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
