using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Telbezo.Palplus.Integration.Driver.Entities
{
	/// <summary>
	///     The class defines constants for all units that are supported by the measurement center software.
	/// </summary>
	public static class Units
	{
		#region Constant
		/// <summary>
		/// Definiton von Meter als base Unit für Länge.
		/// </summary>
		public const string Meter = "m";
		/// <summary>
		/// Definiton von Dezimeter relativ zu Meter.
		/// </summary>
		public const string DeciMeter = "dm";
		/// <summary>
		/// Definiton von Zentimeter relativ zu Meter.
		/// </summary>
		public const string CentiMeter = "cm";

		/// <summary>
		/// Definiton von Millimeter relativ zu Meter.
		/// </summary>
		public const string MilliMeter = "mm";

		/// <summary>
		/// Definiton von Mikrometer relativ zu Meter.
		/// </summary>
		public const string MicroMeter = "µm";

		/// <summary>
		/// Definiton von Nanometer relativ zu Meter.
		/// </summary>
		public const string NanoMeter = "nm";


		/// <summary>
		/// Definiton von Sekunden als base Zeiteinheit.
		/// </summary>
		public const string Second = "s";
		/// <summary>
		/// Definiton von Millisekunden relativ zu Sekunden.
		/// </summary>
		public const string MilliSecond = "ms";
		/// <summary>
		/// Definiton von Minuten relativ zu Sekunden.
		/// </summary>
		public const string Minute = "min";
		/// <summary>
		/// Definiton von Stunden relativ zu Sekunden.
		/// </summary>
		public const string Hour = "h";


		/// <summary>
		/// Definiton von Kilogramm als SI-Einheit von Masse.
		/// </summary>
		public const string KiloGram = "kg";
		/// <summary>
		/// Definiton von Gramm relativ zu Kilogramm.
		/// </summary>
		public const string Gram = "g";
		/// <summary>
		/// Definiton von Milligramm relativ zu Kilogramm.
		/// </summary>
		public const string MilliGram = "mg";


		/// <summary>
		/// Definiton von Ampere als base Unit für Stromstärke.
		/// </summary>
		public const string Ampere = "A";
		/// <summary>
		/// Definiton von Milliampere relativ zu Ampere.
		/// </summary>
		public const string MilliAmpere = "mA";

		/// <summary>
		/// Definiton von Volt der base Unit für Spannung.
		/// </summary>
		public const string Volt = "V";
		/// <summary>
		/// Definiton von Millivolt relativ zu Volt.
		/// </summary>
		public const string MilliVolt = "mV";




		/// <summary>
		/// Definiton von Kelvin der base Unit für Temperatur.
		/// </summary>
		public const string Kelvin = "K";
		/// <summary>
		/// Definiton von Kelvin pro Sekunde der base Unit für Temperatur pro Zeit.
		/// </summary>
		public const string KelvinPerSecond = "K/s";
		/// <summary>
		/// Definiton von Kelvin-Differenz der base Unit für Temperatur-Differenz.
		/// </summary>
		public const string KelvinDifference = "dK";
		/// <summary>
		/// Definiton von °C (Celsius) als Temperatur.
		/// </summary>
		public const string Celsius = "°C";
		/// <summary>
		/// Definiton von °C (Celsius) pro Sekunde als Temperatur-Änderung.
		/// </summary>
		public const string CelsiusPerSecond = "°C/s";
		/// <summary>
		/// Definiton von °C-Differenz als Temperatur-Differenz.
		/// </summary>
		public const string CelsiusDifference = "d°C";
		/// <summary>
		/// Definiton von °F (Fahrenheit) als Temperatur.
		/// </summary>
		public const string Fahrenheit = "°F";
		/// <summary>
		/// Definiton von °F (Fahrenheit) pro Sekunde als Temperatur-Änderung.
		/// </summary>
		public const string FahrenheitPerSecond = "°F/s";
		/// <summary>
		/// Definiton von °F-Differenz als Temperatur-Differenz.
		/// </summary>
		public const string FahrenheitDifference = "d°F";



		/// <summary>
		/// Definiton von rad (Radiant) pro Sekunde als Winkelgeschwindigkeit.
		/// </summary>
		public const string RadiantPerSecond = "rad/s";
		/// <summary>
		/// Definiton von deg (Degree) pro Sekunde als Winkelgeschwindigkeit.
		/// </summary>
		public const string DegreePerSecond = "deg/s";

		/// <summary>
		/// Definiton von Meter pro Sekunde.
		/// </summary>
		public const string MeterPerSecond = "m/s";
		/// <summary>
		/// Definiton von Zentimeter pro Sekunde.
		/// </summary>
		public const string CentiMeterPerSecond = "cm/s";
		/// <summary>
		/// Definiton von Millimeter pro Sekunde.
		/// </summary>
		public const string MilliMeterPerSecond = "mm/s";
		/// <summary>
		/// Definiton von Kilometer pro Stunde.
		/// </summary>
		public const string KilometerPerHour = "km/h";

		/// <summary>
		/// Definiton von Quadradratmeter.
		/// </summary>
		public const string SquareMeter = "m2";
		/// <summary>
		/// Definiton von Quadradratmillimeter.
		/// </summary>
		public const string SquareMillimeter = "mm2";

		/// <summary>
		/// Definiton von Kubikmeter als base unit für Volumen.
		/// </summary>
		public const string CubicMeter = "m3";
		/// <summary>
		/// Definiton von Liter relativ zu Kubikmeter.
		/// </summary>
		public const string Liter = "L";
		/// <summary>
		/// Definiton von Milliliter relativ zu Kubikmeter.
		/// </summary>
		public const string MilliLiter = "mL";
		/// <summary>
		/// Definiton von Microliter relativ zu Kubikmeter.
		/// </summary>
		public const string MicroLiter = "µL";
		/// <summary>
		/// Definiton von Nanoliter relativ zu Kubikmeter.
		/// </summary>
		public const string NanoLiter = "nL";

		/// <summary>
		/// Definiton von Kubikmeter pro Sekunde als base unit für Volumenstrom.
		/// </summary>
		public const string CubicMeterPerSecond = "m3/s";
		/// <summary>
		/// Definiton von Liter pro Sekunde relativ zu Kubikmeter pro Sekunde.
		/// </summary>
		public const string LiterPerSecond = "L/s";
		/// <summary>
		/// Definiton von Milliliter pro Sekunde relativ zu Kubikmeter pro Sekunde.
		/// </summary>
		public const string MilliLiterPerSecond = "mL/s";
		/// <summary>
		/// Definiton von Microliter pro Sekunde relativ zu Kubikmeter pro Sekunde.
		/// </summary>
		public const string MicroLiterPerSecond = "µL/s";
		/// <summary>
		/// Definiton von Nanoliter pro Sekunde relativ zu Kubikmeter pro Sekunde.
		/// </summary>
		public const string NanoLiterPerSecond = "nL/s";

		/// <summary>
		/// Definiton von Kubikmeter pro Quadratsekunde als base unit für Volumenbeschleunigung.
		/// </summary>
		public const string CubicMeterPerSquareSecond = "m3/s2";
		/// <summary>
		/// Definiton von Liter pro Quadratsekunde relativ zu Kubikmeter pro Quadratsekunde.
		/// </summary>
		public const string LiterPerSquareSecond = "L/s2";
		/// <summary>
		/// Definiton von Milliliter pro Quadratsekunde relativ zu Kubikmeter pro Quadratsekunde.
		/// </summary>
		public const string MilliLiterPerSquareSecond = "mL/s2";
		/// <summary>
		/// Definiton von Microliter pro Quadratsekunde relativ zu Kubikmeter pro Quadratsekunde.
		/// </summary>
		public const string MicroLiterPerSquareSecond = "µL/s2";
		/// <summary>
		/// Definiton von Nanoliter pro Quadratsekunde relativ zu Kubikmeter pro Quadratsekunde.
		/// </summary>
		public const string NanoLiterPerSquareSecond = "nL/s2";





		/// <summary>
		/// Definiton von Newton als base Physikalische Krafteinheit.
		/// </summary>
		public const string Newton = "N";
		/// <summary>
		/// Definiton von Millinewton relativ zu Newton.
		/// </summary>
		public const string MilliNewton = "mN";
		/// <summary>
		/// Definiton von Kilonewton relativ zu Newton.
		/// </summary>
		public const string KiloNewton = "kN";
		/// <summary>
		/// Definiton von Newtonmillimeter.
		/// </summary>
		public const string NewtonMillimeter = "Nmm";
		/// <summary>
		/// Definiton von Newtonmeter.
		/// </summary>
		public const string NewtonMeter = "Nm";

		/// <summary>
		/// Definiton von Pascal als base Unit für Druck.
		/// </summary>
		public const string Pascal = "Pa";
		/// <summary>
		/// Definiton von Hektopascal relativ zu Pascal.
		/// </summary>
		public const string HectoPascal = "hPa";
		/// <summary>
		/// Definiton von Bar relativ zu Pascal.
		/// </summary>
		public const string Bar = "bar";
		/// <summary>
		/// Definiton von Millibar relativ zu Pascal.
		/// </summary>
		public const string MilliBar = "mbar";

		#endregion

		#region Derived

		/// <summary>
		/// Konstante für Radiant.
		/// </summary>
		public const string Radiant = "rad";

		/// <summary>
		/// Konstante für Degree.
		/// </summary>
		public const string Degree = "deg";

		/// <summary>
		/// Konstante für das Grad-Zeichen.
		/// </summary>
		public const string DegreeSign = "°";

		/// <summary>
		/// Definiton von Hertz als base Unit für Frequenz.
		/// </summary>
		public const string Hertz = "Hz";
		/// <summary>
		/// Definiton von Kilohertz als relative Einheit zu Hertz.
		/// </summary>
		public const string KiloHertz = "kHz";

		/// <summary>
		/// Definiton von Ohm der base Unit für elektrischer Widerstand.
		/// </summary>
		public const string Ohm = "Ω";

		/// <summary>
		/// Definiton von Henry der base Unit für elektrischer Induktivität.
		/// </summary>
		public const string Henry = "H";
		/// <summary>
		/// Definiton von Millihenry relativ zu Henry.
		/// </summary>
		public const string MilliHenry = "mH";


		/// <summary>
		/// Definiton von Umdrehungen pro Minute.
		/// </summary>
		public const string RevolutionPerMinute = "rpm";

		/// <summary>
		/// Definiton von Umdrehungen pro Sekunde.
		/// </summary>
		public const string RevolutionPerSecond = "rps";

		/// <summary>
		/// Definiton von rad (Radiant) pro Quadratsekunde.
		/// </summary>
		public const string RadiantPerSquareSecond = "rad/s2";

		/// <summary>
		/// Definiton von deg (Degree) pro Kubiksekunde.
		/// </summary>
		public const string DegreePerCubicSecond = "deg/s3";

		/// <summary>
		/// Definiton von rad (radiant) pro Kubiksekunde.
		/// </summary>
		public const string RadiantPerCubicSecond = "rad/s3";

		/// <summary>
		/// Definiton von deg (Degree) pro Quadratsekunde.
		/// </summary>
		public const string DegreePerSquareSecond = "deg/s2";

		/// <summary>
		/// Definiton von Meter pro Quadratsekunde.
		/// </summary>
		public const string MeterPerSquareSecond = "m/s2";

		/// <summary>
		/// Definiton von Millimeter pro Quadratsekunde.
		/// </summary>
		public const string MilliMeterPerSquareSecond = "mm/s2";

		/// <summary>
		/// Definiton von Meter pro Kubiksekunde.
		/// </summary>
		public const string MeterPerCubicSecond = "m/s3";

		/// <summary>
		/// Definiton von Millimeter pro Kubiksekunde.
		/// </summary>
		public const string MilliMeterPerCubicSecond = "mm/s3";

		/// <summary>
		/// Definiton von Centimeter pro Kubiksekunde.
		/// </summary>
		public const string CentiMeterPerCubicSecond = "cm/s3";

		/// <summary>
		/// Definiton von Volts per Hertz ratio.
		/// </summary>
		public const string VoltsPerHertzRatio = "V/Hz";

		/// <summary>
		/// Definiton von Watt der base Unit für Leistung.
		/// </summary>
		public const string Watt = "W";

		/// <summary>
		/// Definiton Einheit für dimensionslose Größen.
		/// </summary>
		public const string NoUnit = "";

		/// <summary>
		/// Definiton von Percent (%)
		/// </summary>
		public const string Percent = "%";

		/// <summary>
		/// Definiton von Microliter pro Minute.
		/// </summary>
		public const string MicroLiterPerMinute = "µL/min";
		/// <summary>
		/// Definiton von Mikrometer pro Sekunde.
		/// </summary>
		public const string MicrometerPerSecond = "µm/s";
		#endregion

		/// <summary>
		/// Internal cache field
		/// </summary>
		private static IDictionary<string, string[]> _units;


		/// <summary>
		/// Creates a quantity object of Meter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMeter(double value) { return new Quantity(value, Meter); }

		/// <summary>
		/// Creates a quantity object of DeciMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetDeciMeter(double value) { return new Quantity(value, DeciMeter); }

		/// <summary>
		/// Creates a quantity object of CentiMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCentiMeter(double value) { return new Quantity(value, CentiMeter); }

		/// <summary>
		/// Creates a quantity object of MilliMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliMeter(double value) { return new Quantity(value, MilliMeter); }

		/// <summary>
		/// Creates a quantity object of MicroMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMicroMeter(double value) { return new Quantity(value, MicroMeter); }

		/// <summary>
		/// Creates a quantity object of NanoMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNanoMeter(double value) { return new Quantity(value, NanoMeter); }

		/// <summary>
		/// Creates a quantity object of Second.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetSecond(double value) { return new Quantity(value, Second); }

		/// <summary>
		/// Creates a quantity object of MilliSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliSecond(double value) { return new Quantity(value, MilliSecond); }

		/// <summary>
		/// Creates a quantity object of Minute.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMinute(double value) { return new Quantity(value, Minute); }

		/// <summary>
		/// Creates a quantity object of Hour.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetHour(double value) { return new Quantity(value, Hour); }

		/// <summary>
		/// Creates a quantity object of KiloGram.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetKiloGram(double value) { return new Quantity(value, KiloGram); }

		/// <summary>
		/// Creates a quantity object of Gram.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetGram(double value) { return new Quantity(value, Gram); }

		/// <summary>
		/// Creates a quantity object of MilliGram.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliGram(double value) { return new Quantity(value, MilliGram); }

		/// <summary>
		/// Creates a quantity object of Ampere.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetAmpere(double value) { return new Quantity(value, Ampere); }

		/// <summary>
		/// Creates a quantity object of MilliAmpere.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliAmpere(double value) { return new Quantity(value, MilliAmpere); }

		/// <summary>
		/// Creates a quantity object of Volt.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetVolt(double value) { return new Quantity(value, Volt); }

		/// <summary>
		/// Creates a quantity object of MilliVolt.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliVolt(double value) { return new Quantity(value, MilliVolt); }

		/// <summary>
		/// Creates a quantity object of Kelvin.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetKelvin(double value) { return new Quantity(value, Kelvin); }

		/// <summary>
		/// Creates a quantity object of KelvinPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetKelvinPerSecond(double value) { return new Quantity(value, KelvinPerSecond); }

		/// <summary>
		/// Creates a quantity object of KelvinDifference.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetKelvinDifference(double value) { return new Quantity(value, KelvinDifference); }

		/// <summary>
		/// Creates a quantity object of Celsius.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCelsius(double value) { return new Quantity(value, Celsius); }

		/// <summary>
		/// Creates a quantity object of CelsiusPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCelsiusPerSecond(double value) { return new Quantity(value, CelsiusPerSecond); }

		/// <summary>
		/// Creates a quantity object of CelsiusDifference.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCelsiusDifference(double value) { return new Quantity(value, CelsiusDifference); }

		/// <summary>
		/// Creates a quantity object of Fahrenheit.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetFahrenheit(double value) { return new Quantity(value, Fahrenheit); }

		/// <summary>
		/// Creates a quantity object of FahrenheitPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetFahrenheitPerSecond(double value) { return new Quantity(value, FahrenheitPerSecond); }

		/// <summary>
		/// Creates a quantity object of FahrenheitDifference.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetFahrenheitDifference(double value) { return new Quantity(value, FahrenheitDifference); }

		/// <summary>
		/// Creates a quantity object of RadiantPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetRadiantPerSecond(double value) { return new Quantity(value, RadiantPerSecond); }

		/// <summary>
		/// Creates a quantity object of DegreePerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetDegreePerSecond(double value) { return new Quantity(value, DegreePerSecond); }

		/// <summary>
		/// Creates a quantity object of MeterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMeterPerSecond(double value) { return new Quantity(value, MeterPerSecond); }

		/// <summary>
		/// Creates a quantity object of CentiMeterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCentiMeterPerSecond(double value) { return new Quantity(value, CentiMeterPerSecond); }

		/// <summary>
		/// Creates a quantity object of MilliMeterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliMeterPerSecond(double value) { return new Quantity(value, MilliMeterPerSecond); }

		/// <summary>
		/// Creates a quantity object of KilometerPerHour.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetKilometerPerHour(double value) { return new Quantity(value, KilometerPerHour); }

		/// <summary>
		/// Creates a quantity object of SquareMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetSquareMeter(double value) { return new Quantity(value, SquareMeter); }

		/// <summary>
		/// Creates a quantity object of SquareMillimeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetSquareMillimeter(double value) { return new Quantity(value, SquareMillimeter); }

		/// <summary>
		/// Creates a quantity object of CubicMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCubicMeter(double value) { return new Quantity(value, CubicMeter); }

		/// <summary>
		/// Creates a quantity object of Liter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetLiter(double value) { return new Quantity(value, Liter); }

		/// <summary>
		/// Creates a quantity object of MilliLiter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliLiter(double value) { return new Quantity(value, MilliLiter); }

		/// <summary>
		/// Creates a quantity object of MicroLiter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMicroLiter(double value) { return new Quantity(value, MicroLiter); }

		/// <summary>
		/// Creates a quantity object of NanoLiter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNanoLiter(double value) { return new Quantity(value, NanoLiter); }

		/// <summary>
		/// Creates a quantity object of CubicMeterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCubicMeterPerSecond(double value) { return new Quantity(value, CubicMeterPerSecond); }

		/// <summary>
		/// Creates a quantity object of LiterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetLiterPerSecond(double value) { return new Quantity(value, LiterPerSecond); }

		/// <summary>
		/// Creates a quantity object of MilliLiterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliLiterPerSecond(double value) { return new Quantity(value, MilliLiterPerSecond); }

		/// <summary>
		/// Creates a quantity object of MicroLiterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMicroLiterPerSecond(double value) { return new Quantity(value, MicroLiterPerSecond); }

		/// <summary>
		/// Creates a quantity object of NanoLiterPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNanoLiterPerSecond(double value) { return new Quantity(value, NanoLiterPerSecond); }

		/// <summary>
		/// Creates a quantity object of CubicMeterPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCubicMeterPerSquareSecond(double value) { return new Quantity(value, CubicMeterPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of LiterPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetLiterPerSquareSecond(double value) { return new Quantity(value, LiterPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of MilliLiterPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliLiterPerSquareSecond(double value) { return new Quantity(value, MilliLiterPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of MicroLiterPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMicroLiterPerSquareSecond(double value) { return new Quantity(value, MicroLiterPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of NanoLiterPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNanoLiterPerSquareSecond(double value) { return new Quantity(value, NanoLiterPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of Newton.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNewton(double value) { return new Quantity(value, Newton); }

		/// <summary>
		/// Creates a quantity object of MilliNewton.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliNewton(double value) { return new Quantity(value, MilliNewton); }

		/// <summary>
		/// Creates a quantity object of KiloNewton.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetKiloNewton(double value) { return new Quantity(value, KiloNewton); }

		/// <summary>
		/// Creates a quantity object of NewtonMillimeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNewtonMillimeter(double value) { return new Quantity(value, NewtonMillimeter); }

		/// <summary>
		/// Creates a quantity object of NewtonMeter.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNewtonMeter(double value) { return new Quantity(value, NewtonMeter); }

		/// <summary>
		/// Creates a quantity object of Pascal.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetPascal(double value) { return new Quantity(value, Pascal); }

		/// <summary>
		/// Creates a quantity object of HectoPascal.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetHectoPascal(double value) { return new Quantity(value, HectoPascal); }

		/// <summary>
		/// Creates a quantity object of Bar.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetBar(double value) { return new Quantity(value, Bar); }

		/// <summary>
		/// Creates a quantity object of MilliBar.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliBar(double value) { return new Quantity(value, MilliBar); }

		/// <summary>
		/// Creates a quantity object of Radiant.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetRadiant(double value) { return new Quantity(value, Radiant); }

		/// <summary>
		/// Creates a quantity object of Degree.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetDegree(double value) { return new Quantity(value, Degree); }

		/// <summary>
		/// Creates a quantity object of DegreeSign.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetDegreeSign(double value) { return new Quantity(value, DegreeSign); }

		/// <summary>
		/// Creates a quantity object of Hertz.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetHertz(double value) { return new Quantity(value, Hertz); }

		/// <summary>
		/// Creates a quantity object of KiloHertz.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetKiloHertz(double value) { return new Quantity(value, KiloHertz); }

		/// <summary>
		/// Creates a quantity object of Ohm.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetOhm(double value) { return new Quantity(value, Ohm); }

		/// <summary>
		/// Creates a quantity object of Henry.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetHenry(double value) { return new Quantity(value, Henry); }

		/// <summary>
		/// Creates a quantity object of MilliHenry.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliHenry(double value) { return new Quantity(value, MilliHenry); }


		/// <summary>
		/// Creates a quantity object of RevolutionPerMinute.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetRevolutionPerMinute(double value) { return new Quantity(value, RevolutionPerMinute); }

		/// <summary>
		/// Creates a quantity object of RevolutionPerSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetRevolutionPerSecond(double value) { return new Quantity(value, RevolutionPerSecond); }

		/// <summary>
		/// Creates a quantity object of RadiantPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetRadiantPerSquareSecond(double value) { return new Quantity(value, RadiantPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of DegreePerCubicSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetDegreePerCubicSecond(double value) { return new Quantity(value, DegreePerCubicSecond); }

		/// <summary>
		/// Creates a quantity object of RadiantPerCubicSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetRadiantPerCubicSecond(double value) { return new Quantity(value, RadiantPerCubicSecond); }

		/// <summary>
		/// Creates a quantity object of DegreePerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetDegreePerSquareSecond(double value) { return new Quantity(value, DegreePerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of MeterPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMeterPerSquareSecond(double value) { return new Quantity(value, MeterPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of MilliMeterPerSquareSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliMeterPerSquareSecond(double value) { return new Quantity(value, MilliMeterPerSquareSecond); }

		/// <summary>
		/// Creates a quantity object of MeterPerCubicSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMeterPerCubicSecond(double value) { return new Quantity(value, MeterPerCubicSecond); }

		/// <summary>
		/// Creates a quantity object of MilliMeterPerCubicSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMilliMeterPerCubicSecond(double value) { return new Quantity(value, MilliMeterPerCubicSecond); }

		/// <summary>
		/// Creates a quantity object of CentiMeterPerCubicSecond.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetCentiMeterPerCubicSecond(double value) { return new Quantity(value, CentiMeterPerCubicSecond); }

		/// <summary>
		/// Creates a quantity object of VoltsPerHertzRatio.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetVoltsPerHertzRatio(double value) { return new Quantity(value, VoltsPerHertzRatio); }

		/// <summary>
		/// Creates a quantity object of Watt.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetWatt(double value) { return new Quantity(value, Watt); }

		/// <summary>
		/// Creates a quantity object of NoUnit.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetNoUnit(double value) { return new Quantity(value, NoUnit); }

		/// <summary>
		/// Creates a quantity object of Percent.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetPercent(double value) { return new Quantity(value, Percent); }

		/// <summary>
		/// Creates a quantity object of Microliter pro Minute.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMicroLiterPerMinute(double value) { return new Quantity(value, MicroLiterPerMinute); }
		/// <summary>
		/// Creates a quantity object of Mikrometer pro Sekunde.
		/// </summary>
		/// <param name="value">The value numeric.</param>
		/// <returns>A quantity object.</returns>
		public static Quantity GetMicrometerPerSecond(double value) { return new Quantity(value, MicrometerPerSecond); }

		/// <summary>
		/// Create a new Quantity object out of a formatted string like "5 m/s".
		/// This also supports quantity arithemetics like "5 m/s + 8 dm/h * (90 dm + 8 mm)"
		/// </summary>
		/// <param name="quantityExpression">
		/// The string expression to interprete. Example "5 m/s + 8 dm/h * (90 dm + 8 mm)"
		/// </param>
		/// <returns></returns>
		public static Quantity Parse(string quantityExpression)
		{
			// Quantity.Parse in the base library does all the parsing and arithmetic, and whatever
			// it throws on malformed, null or unsupported input reaches the caller unchanged. The
			// driver symbols above are the strings it is expected to accept.
			return Quantity.Parse(quantityExpression);
		}


		/// <summary>
		/// Returns the SI unit 
		/// </summary>
		/// <param name="unit">The unit to test</param>
		/// <returns>The corresponding SI unit of the specified unit.</returns>
		public static string GetSIUnitFromUnitSymbol(string unit)
		{
			// A null symbol gets ArgumentNullException and an empty one gets ArgumentException, so
			// callers can tell the two cases apart. For that reason the null check has to stay
			// first.
			if (unit == null) { throw new ArgumentNullException("unit"); }
			// After the null check only the empty string can reach this test. The unit pool is
			// therefore never asked about an empty symbol, even though NoUnit is defined as one.
			if (String.IsNullOrEmpty(unit)) { throw new ArgumentException("unit cannot be empty"); }

			// Only GetUnit is consulted here, with no GetSIUnit fallback as in SupportsUnitSymbol.
			// A symbol that the pool resolves only as an SI unit is rejected, and this method
			// never returns false or null for it.
			var ourUnit = Telbezo.Palplus.Base.Units.UnitPool.GetUnit(unit);


			// Every failure is reported as an exception, so the return value is always a symbol
			// from the pool. For example, "mm" yields the SI symbol of its unit, taken from the
			// pool.
			if (ourUnit == null)
			{
				throw new ArgumentException("The specified unit is not supported.");
			}

			// The result comes from the pool's unit object, not from the constants in this class,
			// so it may be a symbol that has no constant here.
			return ourUnit.SIUnitSymbol;
		}

		/// <summary>
		/// Determines whether the specified unit is supported by the system.
		/// </summary>
		/// <param name="unitSymbol">The unit symbol to test.</param>
		/// <returns>
		/// 	<c>true</c>  if the specified unit is supported; otherwise, <c>false</c>.
		/// </returns>
		public static bool SupportsUnitSymbol(string unitSymbol)
		{
			// This method never throws on a UnitException from the pool; it reports false instead.
			// Any other exception type, including one raised for a null symbol, still propagates.
			try
			{
				// GetSIUnit is tried only when GetUnit returns null. Symbols known only in their
				// SI form are therefore still counted as supported here.
				var ourUnit = Telbezo.Palplus.Base.Units.UnitPool.GetUnit(unitSymbol) ?? Telbezo.Palplus.Base.Units.UnitPool.GetSIUnit(unitSymbol);

				// A null result from both lookups means the symbol is unknown, and that case also
				// returns false instead of throwing.
				if (ourUnit == null)
				{
					return false;
				}

				// Finding a unit object is not enough on its own. The object must also confirm the
				// exact symbol string, so a lookup that matched loosely can still give false.
				return ourUnit.SupportsUnitSymbol(unitSymbol);
			}
			catch (Base.Units.UnitException) { return false; }
		}


		/// <summary>
		/// Convert the specified number from the given input unit to the target unit.
		/// </summary>
		/// <param name="number">The number.</param>
		/// <param name="inputUnit">The input unit.</param>
		/// <param name="targetUnit">The target unit.</param>
		/// <returns>A new numeric value in the target unit.</returns>
		public static double ConvertNumber(double number, string inputUnit, string targetUnit)
		{
			// Null checks come before Equals so that a null inputUnit cannot cause a
			// NullReferenceException. Both arguments must be non-null even when no conversion
			// would be needed.
			if (inputUnit == null) { throw new ArgumentNullException("inputUnit"); }
			if (targetUnit == null) { throw new ArgumentNullException("targetUnit"); }
			// This short cut is an ordinal string comparison that runs before any pool lookup. An
			// identical symbol returns the number unchanged even if the pool does not know it;
			// "mm" to "mm" returns 5 for 5 without checking support.
			if (inputUnit.Equals(targetUnit)) { return number; }

			// Unlike SupportsUnitSymbol, this uses only GetUnit, with no SI fallback, for both
			// units.
			var ourInputUnit = Telbezo.Palplus.Base.Units.UnitPool.GetUnit(inputUnit);

			if (ourInputUnit == null)
			{
				throw new ArgumentException("The specified input unit is not supported.");
			}

			var ourTargetUnit = Telbezo.Palplus.Base.Units.UnitPool.GetUnit(targetUnit);

			if (ourTargetUnit == null)
			{
				throw new ArgumentException("The specified target unit is not supported.");
			}

			// Compatibility is checked before any arithmetic. Mixing categories, such as metres to
			// seconds, raises ArgumentException and never returns a meaningless number.
			if (!ourTargetUnit.IsUnitCompatible(ourInputUnit))
			{
				throw new ArgumentException("The specified unit is not compatible to the traget unit.");
			}


			// The conversion always passes through the SI unit in two steps. For example, 250 mm
			// becomes 0.25 in SI and then 25 in cm. Because the value is a double, the round trip
			// can introduce rounding error even between closely related units.
			var converted = ourInputUnit.ConvertToSI(number);
			return ourTargetUnit.ConvertFromSI(converted);
		}


		#region Internal construct for getting categorized units from palplus.baseunit-dll

		/// <summary>
		/// Internal cache instance
		/// </summary>
		internal static IDictionary<string, string[]> unitsMap
		{
			// The cache is filled on first access. The check and the assignment are not
			// synchronised, so two threads arriving at the same time may each build a map. Because
			// _units is assigned before the loop fills it, another thread can see a partly filled
			// dictionary.
			get
			{
				// Lazy instanciation
				if (_units == null)
				{
					// Instanciate structure
					_units = new Dictionary<string, string[]>();

					// Find into given unit structure and correct some values
					foreach (var item in EnumerateUnitsMap())
					{
						// Remove all empty strings and "-" entries
						_units[item.Key] = item.Value.Where(u => !String.IsNullOrEmpty(u) && u != "-").ToArray();
					}
				}

				// Return cached value
				return _units;
			}
		}

		/// <summary>
		/// Gets all units symbols.
		/// </summary>
		/// <example>
		/// using(IEnumerator(string) units = Driver.Units.GetUnitSymbols().GetEnumerator())
		/// {
		///		while(units.MoveNext())
		///			Console.WriteLine(units.Current);
		/// }
		/// </example>
		/// <returns>A <see cref="System.Collections.Generic.IEnumerable{T}"/> object that implements <see cref="System.Collections.IEnumerator"/> object to enumerate the realized units within SPI.</returns>
		public static IEnumerable<string> GetUnitSymbols()
		{
			// Get all subcontainers/submaps => Combine them by Linq to single list again => return entire list
			return unitsMap.Values.SelectMany(f => f);
		}

		/// <summary>
		/// Gets all units symbols of a category.
		/// </summary>
		/// <example>
		/// using(IEnumerator(string) units = Driver.Units.GetUnitSymbols("Mass").GetEnumerator())
		/// {
		///		while(units.MoveNext())
		///			Console.WriteLine(units.Current);
		/// }
		/// </example>
		/// <param name="category">The categoty to get specific units</param>
		/// <returns>The units that matches to the given category</returns>
		public static IEnumerable<string> GetUnitSymbols(String category)
		{

			// An unknown category yields an empty sequence, never null and never an exception. A
			// null category still throws ArgumentNullException from TryGetValue, and it does so
			// only when enumeration starts, because this is an iterator.
			String[] units;
			// The map is keyed with the default ordinal string comparer, so category names are
			// case sensitive. "mass" finds nothing, while "Mass" finds the units.
			if (unitsMap.TryGetValue(category, out units))
				foreach (var val in units)
					yield return val;
		}

		/// <summary>
		/// Gets the unit categories.
		/// </summary>
		/// <example>
		/// using(IEnumerator(string) units = Driver.Units.GetUnitCategories().GetEnumerator())
		/// {
		///		while(units.MoveNext())
		///			Console.WriteLine(units.Current);
		/// }
		/// </example>
		/// <returns>All categories; e.g. Length</returns>
		public static IEnumerable<string> GetUnitCategories()
		{

			// Just get the key names
			return unitsMap.Keys;
		}

		/// <summary>
		/// Keys must be unique in this initializer. Index assignment silently overwrites a repeated
		/// key such as "KiloViscosity", whereas Add would throw. Every category array passes
		/// through the empty and "-" filter in unitsMap before callers see it.
		/// </summary>
		static IEnumerable<KeyValuePair<string, string[]>> EnumerateUnitsMap()
		{
			// Just convert value
			var units = new Dictionary<string, string[]>
			{
				// Retrieve each unit value and select only unit symbols to be part 
				["Constant"] = new UnitConstant().GetUnits(),
				["Length"] = new UnitLength().GetUnits(),
				["Mass"] = new UnitMass().GetUnits(),
				["Temperature"] = new UnitTemperature().GetUnits(),
				["TemperatureDifference"] = new UnitTemperatureDifference().GetUnits(),
				["Time"] = new UnitTime().GetUnits(),
				["Mol"] = new UnitMol().GetUnits(),
				["Current"] = new UnitCurrent().GetUnits(),
				["Voltage"] = new UnitVoltage().GetUnits(),
				["Candela"] = new UnitCandela().GetUnits(),
				["Angle"] = new UnitAngle().GetUnits(),
				["Volume"] = new UnitVolume().GetUnits(),

				// Composition units
				["Area"] = new UnitCompositionArea().GetUnits(),
				["Acceleration"] = new UnitCompositionAcceleration().GetUnits(),
				["VolumeFlow"] = new UnitCompositionVolumeFlow().GetUnits(),
				["VolumeAcceleration"] = new UnitCompositionVolumeAcceleration().GetUnits(),
				["Force"] = new UnitCompositionForce().GetUnits(),
				["Pressure"] = new UnitCompositionPressure().GetUnits(),
				["Power"] = new UnitCompositionPower().GetUnits(),
				["Energy"] = new UnitCompositionEnergy().GetUnits(),
				["DynamicViscosity"] = new UnitCompositionDynamicViscosity().GetUnits(),
				["KinematicViscosity"] = new UnitCompositionKinematicViscosity().GetUnits(),
				["KinematicViscosity"] = new UnitCompositionKinematicViscosity().GetUnits(),
				["KinematicViscosity"] = new UnitCompositionKinematicViscosity().GetUnits(),
				["Frequency"] = new UnitCompositionFrequency().GetUnits(),
				["Speed"] = new UnitCompositionSpeed().GetUnits(),
				["AngularVelocity"] = new UnitCompositionAngularVelocity().GetUnits(),
				["AngularAcceleration"] = new UnitCompositionAngularAcceleration().GetUnits(),
				["AngularJerk"] = new UnitCompositionAngularJerk().GetUnits(),
				["Jerk"] = new UnitCompositionJerk().GetUnits()
			};

			// The raw arrays are returned unfiltered; only the unitsMap getter removes empty and
			// "-" symbols.
			return units;
		}

		#endregion
	}
}
