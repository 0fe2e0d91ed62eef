/*
 * Models angular jerk as a composed unit, one angle over three time units, with rad/s3 as the
 * base. The string constructor runs the parameterless one first, which points the inherited tables
 * at the shared static arrays. It then takes the factor and offset at the index of the symbol.
 */
namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionAngularJerk : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "rad/s3", "deg/s3", "°/s3" };
        /// <summary>
        /// Each factor converts the symbol at the same index to rad/s3.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 0.017453292519943295, 0.017453292519943295 };
        /// <summary>
        /// Left at zero, so no symbol shifts values.
        /// </summary>
        protected static double[] CompositionOffsets = new double[3];
        public UnitCompositionAngularJerk()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "rad/s3";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitAngle());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionAngularJerk(string unit)
            : this()
        {
            // For "deg/s3", index 1 gives about 0.01745, so 180 deg/s3 is about 3.1416 rad/s3.
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
