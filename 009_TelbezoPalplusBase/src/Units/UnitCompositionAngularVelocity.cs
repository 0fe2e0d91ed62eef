/*
 * Models angular velocity as a composed unit, one angle over one time unit, with rad/s as the
 * base. The unit also accepts rpm and rps. The string constructor chains to the parameterless one,
 * so the shared tables are set before it reads the factor and offset for the requested symbol.
 */
using System;

namespace Telbezo.Palplus.Base.Units
{
    class UnitCompositionAngularVelocity : UnitComposition
    {
        protected static string[] CompositionSymbols = new string[] { "rad/s", "deg/s", "°/s", "rpm", "rps" };
        /// <summary>
        /// Each factor converts the symbol at the same index to rad/s.
        /// </summary>
        protected static double[] CompositionFactors = new double[] { 1.0, 0.017453292519943295, 0.017453292519943295, 2.0 * Math.PI / 60.0, 2.0 * Math.PI };
        /// <summary>
        /// Five zero entries keep the offsets the same length as the symbols.
        /// </summary>
        protected static double[] CompositionOffsets = new double[5];
        public UnitCompositionAngularVelocity()
            : base()
        {
            symbols = CompositionSymbols;
            engSymbols = CompositionSymbols;
            factors = CompositionFactors;
            offsets = CompositionOffsets;
            factor = 1f;
            offset = 0f;
            unitSymbol = "rad/s";

            // SI-based Units
            this.MultiplierUnits.Add(new UnitAngle());
            this.DivisorUnits.Add(new UnitTime());
            this.allowSimplify = false;
        }

        public UnitCompositionAngularVelocity(string unit)
            : this()
        {
            factor = factors[GetIndex(unit)];
            offset = offsets[GetIndex(unit)];
            unitSymbol = unit;
        }
    }
}
