using System;

namespace Telbezo.Palplus.Base.Mathematics {
	/// <summary>
	/// Numeric precision of the machine: doubles closer than the precision count as equal.
	/// </summary>
	public static class Machine {
		/// <summary>
		/// Precision of scalar comparisons; relative for values above 1, absolute below.
		/// </summary>
		public const double MachinePrecision = 1E-12;

		/// <summary>
		/// Precision used to compare vectors (positions in metres).
		/// </summary>
		public const double DefaultNumericalPrecision = 1E-9;

		public static bool IsZero(double value) {
			return Math.Abs(value) <= MachinePrecision;
		}

		public static bool Equal(double a, double b) {
			return Math.Abs(a - b) <= MachinePrecision * Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b)));
		}

		public static bool GreaterThan(double a, double b) {
			return a > b && !Equal(a, b);
		}

		public static bool GreaterThanOrEqual(double a, double b) {
			return a > b || Equal(a, b);
		}

		public static bool LessThan(double a, double b) {
			return a < b && !Equal(a, b);
		}

		public static bool LessThanOrEqual(double a, double b) {
			return a < b || Equal(a, b);
		}
	}
}
