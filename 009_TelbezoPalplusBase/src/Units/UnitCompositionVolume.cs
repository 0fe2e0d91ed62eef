/*
 * Defines a volume unit whose symbols, factors and offsets sit in parallel static arrays, so one
 * index picks a symbol with its factor. Every constructor starts at cubic metres, with volume
 * built from three UnitLength multipliers, then may switch units by symbol or index.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionVolume: UnitComposition
    {
        /// <summary>
        /// Entry i pairs with CompositionFactors[i] and CompositionOffsets[i]; both µL and uL map
        /// to 1E-9.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "m3", "L", "mL", "µL","uL", "nL", "cuin", "cuft", "cuyard", "barrel", "gbgallon", "usgallon", "quarts", "pints" };
        /// <summary>
        /// Holds only the six metric symbols, listing uL before µL, unlike CompositionSymbols.
        /// </summary>
        protected static string[] engLengthSymbols = new string[] { "m3", "L", "mL", "uL", "µL", "nL" };
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-3, 1E-6, 1E-9, 1E-9, 1E-12, 1.63870640000000E-05, 0.028316846592, 0.76456, 0.159, 0.004546, 0.003785, 0.0011365, 0.00056825, };
        /// <summary>
        /// All fourteen entries default to zero.
        /// </summary>
        protected static double[] CompositionOffsets = new double[14];
        public UnitCompositionVolume()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = engLengthSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "m3";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitLength());
            this.MultiplierUnits.Add(new UnitLength());
            this.MultiplierUnits.Add(new UnitLength());
            this.allowSimplify = false;
        }

        public UnitCompositionVolume(double value)
            : this()
        {
            this.baseValue = value;
        }
        protected UnitCompositionVolume(double value, int unit)
            : this()
        {
            this[unit] = value;
        }
        protected UnitCompositionVolume(double value, string unit)
            : this()
        {
            this[unit] = value;
        }
        public UnitCompositionVolume(string unit)
            : this()
        {
            // For example "L" is index 1, giving factor 1E-3 and offset 0; the symbol is stored as
            // passed.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }

        /// <summary>
        /// Maps an index to its symbol in CompositionSymbols, valid for 0 through 13.
        /// </summary>
        internal override string UnitString(int unitIndex)
        {
            return this.symbols[unitIndex];
        }
    }
}
