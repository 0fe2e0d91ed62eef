/*
 * Models angular acceleration as a composed unit, one angle over two time units, with rad/s2 as
 * the base. The string constructor chains to the parameterless one, so the shared tables are in
 * place before it looks up the factor and offset for the given symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionAngularAcceleration : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "rad/s2", "deg/s2", "°/s2" };
        /// <summary>
        /// Each factor converts the symbol at the same index to rad/s2.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 0.017453292519943295, 0.017453292519943295 };
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionAngularAcceleration()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "rad/s2";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitAngle());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionAngularAcceleration(string unit)
            : this()
        {
            // For "°/s2", index 2 gives about 0.01745, so 90 °/s2 is about 1.571 rad/s2.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
