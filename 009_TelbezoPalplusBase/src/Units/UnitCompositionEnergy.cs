/*
 * Models energy as a composed unit, mass times two lengths over two time units, with J as the
 * base. The string constructor runs the parameterless one first, which wires the shared tables,
 * then reads the factor and offset at the symbol's index.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionEnergy : UnitComposition
    {
        /// <summary>
        /// Nm sits beside J with the same factor of 1.0, and Nmm matches mJ.
        /// </summary>
        protected static string[] CompositionSymbols = new string[] { "J", "mJ", "kJ", "Nm", "Nmm" };
        /// <summary>
        /// Each factor converts the symbol at the same index to J.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 1E-3, 1E3, 1.0, 1E-3 };
        /// <summary>
        /// Zero-filled, so no energy symbol carries an offset.
        /// </summary>
        protected static double[] CompositionOffsets = new double[5];
        public UnitCompositionEnergy()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "J";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitMass());
            this.MultiplierUnits.Add(new UnitLength());
            this.MultiplierUnits.Add(new UnitLength());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionEnergy(string unit)
            : this()
        {
            // For "Nmm", index 4 gives 1E-3, so 2500 Nmm is 2.5 J.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
