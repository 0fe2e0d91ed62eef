/*
 * Supplies unit symbols as public string constants that other code can use to label or compare
 * values. Being const, each value is copied into calling assemblies at compile time, so changing a
 * symbol here only reaches callers once they are rebuilt. The class holds no state and needs no
 * setup. Some members carry Obsolete attributes, so using them raises compiler warnings.
 */
namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Provides international SI unit strings (see https://www.bipm.org/en/publications/si-brochure/)
	/// </summary>
	public static class SI
	{
		/// <summary>
		/// Symbols are case-sensitive as written, so matching code should compare them exactly and
		/// not ignore case; for example "mm" is millimeter while "mA" is milliampere.
		/// </summary>
		public const string Meter = "m";
		public const string DeciMeter = "dm";
		public const string CentiMeter = "cm";
		public const string MilliMeter = "mm";
		/// <summary>
		/// The micro symbol here is a non-ASCII character, so encodings and string comparisons must
		/// keep it intact to match this constant; the same holds for the µL, µL/s, µL/s2, µL/min
		/// and µm/s values below.
		/// </summary>
		public const string MicroMeter = "µm";
		public const string NanoMeter = "nm";

		public const string Second = "s";
		public const string MilliSecond = "ms";
		public const string Minute = "min";
		public const string Hour = "h";

		public const string KiloGram = "kg";
		public const string Gram = "g";
		public const string MilliGram = "mg";

		public const string Ampere = "A";
		public const string MilliAmpere = "mA";

		public const string Volt = "V";
		public const string MilliVolt = "mV";

		public const string Kelvin = "K";
		public const string KelvinPerSecond = "K/s";
		/// <summary>
		/// Temperature differences use a leading "d" to set an interval apart from an absolute
		/// reading, as K does from dK.
		/// </summary>
		public const string KelvinDifference = "dK";

		/// <summary>
		/// The Celsius and Fahrenheit symbols start with the degree sign, the same character that
		/// DegreeSign holds alone.
		/// </summary>
		public const string Celsius = "°C";
		public const string CelsiusPerSecond = "°C/s";
		public const string CelsiusDifference = "d°C";

		public const string Fahrenheit = "°F";
		public const string FahrenheitPerSecond = "°F/s";
		public const string FahrenheitDifference = "d°F";

		public const string RadiantPerSecond = "rad/s";
		public const string DegreePerSecond = "deg/s";
		public const string MeterPerSecond = "m/s";
		public const string CentiMeterPerSecond = "cm/s";
		public const string MilliMeterPerSecond = "mm/s";
		public const string KilometerPerHour = "km/h";

		/// <summary>
		/// Exponents are written as plain trailing digits, not superscripts, so squared millimeters
		/// read "mm2"; the s2 and s3 forms below follow the same style.
		/// </summary>
		public const string SquareMeter = "m2";
		public const string SquareMillimeter = "mm2";

		/// <summary>
		/// The attribute turns any use of this constant into a compiler warning that points to the
		/// milliliter form; the value itself still compiles and works.
		/// </summary>
		[System.Obsolete("Don't use m3 but mL.")]
		public const string CubicMeter = "m3";
		public const string Liter = "L";
		public const string MilliLiter = "mL";
		public const string MicroLiter = "µL";
		public const string NanoLiter = "nL";

		[System.Obsolete("Don't use m3/s but mL/s.")]
		public const string CubicMeterPerSecond = "m3/s";
		public const string LiterPerSecond = "L/s";
		public const string MilliLiterPerSecond = "mL/s";
		public const string MicroLiterPerSecond = "µL/s";
		public const string NanoLiterPerSecond = "nL/s";

		[System.Obsolete("Don't use m3/s2 but mL/s2.")]
		public const string CubicMeterPerSquareSecond = "m3/s2";
		public const string LiterPerSquareSecond = "L/s2";
		public const string MilliLiterPerSquareSecond = "mL/s2";
		public const string MicroLiterPerSquareSecond = "µL/s2";
		public const string NanoLiterPerSquareSecond = "nL/s2";

		public const string Newton = "N";
		public const string MilliNewton = "mN";
		public const string KiloNewton = "kN";
		public const string NewtonMillimeter = "Nmm";
		public const string NewtonMeter = "Nm";

		public const string Pascal = "Pa";
		public const string HectoPascal = "hPa";
		public const string Bar = "bar";
		public const string MilliBar = "mbar";

		public const string Radiant = "rad";
		/// <summary>
		/// Angles in degrees use the text "deg", whereas DegreeSign gives the bare symbol; rates
		/// such as deg/s build on the text form.
		/// </summary>
		public const string Degree = "deg";
		public const string DegreeSign = "°";

		public const string Hertz = "Hz";
		public const string KiloHertz = "kHz";

		/// <summary>
		/// Like µ, the ohm sign is non-ASCII and must survive encoding to compare equal.
		/// </summary>
		public const string Ohm = "Ω";
		public const string Henry = "H";
		public const string MilliHenry = "mH";
		public const string RevolutionPerMinute = "rpm";
		public const string RevolutionPerSecond = "rps";
		public const string RadiantPerSquareSecond = "rad/s2";
		public const string DegreePerCubicSecond = "deg/s3";
		public const string RadiantPerCubicSecond = "rad/s3";
		public const string DegreePerSquareSecond = "deg/s2";
		public const string MeterPerSquareSecond = "m/s2";
		public const string MilliMeterPerSquareSecond = "mm/s2";
		public const string MeterPerCubicSecond = "m/s3";
		public const string MilliMeterPerCubicSecond = "mm/s3";
		public const string CentiMeterPerCubicSecond = "cm/s3";
		public const string VoltsPerHertzRatio = "V/Hz";
		public const string Watt = "W";
		public const string NoUnit = "";
		public const string Percent = "%";
		public const string MicroLiterPerMinute = "µL/min";
		public const string MicrometerPerSecond = "µm/s";
	}
}
