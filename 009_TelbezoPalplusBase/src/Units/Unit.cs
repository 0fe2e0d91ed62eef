/*
 * Abstract base for all units. Each instance holds the factor and offset that map its current
 * symbol to SI, plus parallel symbols, factors and offsets tables whose index 0 is the SI symbol;
 * subclasses fill these in their constructors. The tables drive GetIndex and the indexers over
 * baseValue, while ConvertToSI and ConvertFromSI use only the current factor and offset.
 * ConvertToENG picks a more readable symbol from engSymbols through UnitPool, the
 * PrintNumberString overloads format numbers to the digits and precision limits, and equality and
 * hashing use only the symbol, digits and precision.
 */
using System;
using System.Globalization;
using System.Text;

namespace Telbezo.Palplus.Base.Units {
	/// <summary>
	/// Unit is the base class for all units. Each unit has a national language support (NLS) system.
	/// One can have different display versions of the same equivalent value, e.g. J = kg m^2/s^2 =
	/// N m. All units are internally stored in SI dimensions.
	/// </summary>
	public abstract class Unit : ICloneable, IEquatable<Unit> {
		#region protected fields
		/// <summary>
		/// The factor to convert a value for the unit into a value for the SI unit
		/// </summary>
        protected double factor;
		
		/// <summary>
		/// The offset to convert a value for the unit into a value for the SI unit -<br />
		/// formula: sivalue = offset + factor * unitvalue
		/// </summary>
        protected double offset;
		
		/// <summary>
		/// the current unitsymbol of this unit
		/// </summary>
        protected string unitSymbol;
		
		/// <summary>
		/// the number of stored digits for displaying the number corresponding to this
		/// unit.
		/// </summary>
        protected short digits;
		
		/// <summary>
		/// the displayed precision after the decimal point .<br />
		/// The accuracy is the nearest, nice endium number of the value1 that the
		/// value of value2 differs.
		/// </summary>
        protected short precision;

		/// <summary>
		/// The unit typically uses the SI axis. The unit may have more that one
		/// symbols associated. The first unit name is always the SIUnit-Name. Other
		/// unit names are derived from the SIUnit-Name. <br />
		/// <br />
		/// example: Length have the unit-name: <br />
		/// <ul>m SI-Axis 	</ul>
		/// <ul>km, cm, mm, mu, mile, yd, ft, in as derived unit-names</ul> 
		/// </summary>
        protected string[] symbols;
		
		/// <summary>
		/// the factors to each unit-name
		/// </summary>
        protected double[] factors;
		
		/// <summary>
		/// The offsets to each unit-name.<br />
		/// <br />
		/// The conversion formula is:
		/// <ul>sivalue = offset + factor * unitvalue</ul>
		/// </summary>
        protected double[] offsets;
		
		/// <summary>
		/// internal base value, this is always stored in SI units
		/// </summary>
        protected double baseValue;

		/// <summary>
		/// unit symbols used for the engineering presentation in <see cref="ConvertToENG"/>
		/// </summary>
		protected string[] engSymbols = new string[0];
		#endregion
		
		#region properties

		/// <summary>
		/// the internal base value of this unit, stored in SI units
		/// </summary>
		protected internal virtual double Value {
			get {
				return baseValue;
			}

			set {
				baseValue = value;
			}
		}

		/// <summary>
		/// access to current native value by index of internal symbol array
		/// Note: indices must correspond to the unit's symbol array
		/// </summary>
		protected double this[int index] {
			get {
				// Inverse of the setter: with factor 1000 and offset 0 at that index, a baseValue
				// of 2500 reads as 2.5. An index outside the tables throws
				// IndexOutOfRangeException.
				return (baseValue - offsets[index]) / factors[index];
			}
			set {
				baseValue = value * factors[index] + offsets[index];
			}
		}

		/// <summary>
		/// access to current native value by unit name
		/// </summary>
		protected double this[string unit] {
			get {
				// An unknown symbol maps to index 0 through GetIndex, so it silently reads or
				// writes the SI value.
				return (baseValue - offsets[GetIndex(unit)]) / factors[GetIndex(unit)];
			}
			set {
				baseValue = value * factors[GetIndex(unit)] + offsets[GetIndex(unit)];
			}
		}

		/// <summary>
		/// The number of stored digits for displaying the number corresponding to this
		/// unit.
		/// </summary>
		public short Digits {
			get {
				return digits;
			}

			protected internal set {
				digits = value;
			}
		}

		/// <summary>
		/// The displayed precision after the decimal point. <br />The accuracy is the
		/// nearest, nice endium number of the value1 that the value of value2 differs.
		/// </summary>
		public short Precision {
			get {
				return precision;
			}

			protected internal set {
				precision = value;
			}
		}

		/// <summary>
		/// native factor calculation factor
		/// </summary>
		public double Factor {
			get {
				return factor;
			}

			// Changing Factor or Offset changes ConvertToSI and ConvertFromSI for every holder of
			// this instance, but leaves the per-symbol tables untouched.
			protected internal set {
				factor = value;
			}
		}

		/// <summary>
		/// offset calculation factor
		/// </summary>
		public double Offset {
			get {
				return offset;
			}

			protected internal set {
				offset = value;
			}
		}

		/// <summary>
		/// The current unit symbol
		/// </summary>
		public string UnitSymbol {
			get {
				return unitSymbol;
			}

			protected internal set {
				unitSymbol = value;
			}
		}

		/// <summary>
		/// The SI unit symbol
		/// </summary>
		public string SIUnitSymbol {
			get {
				// Relies on the subclasses placing the SI symbol first; a null symbols table
				// throws NullReferenceException.
				return symbols[0];
			}
		}

		/// <summary>
		/// The SI Unit
		/// </summary>
		public Unit SIUnit {
			get {
				// Looked up by the current symbol, not by symbols[0], so the result depends on
				// UnitPool's mapping for that symbol.
				return UnitPool.GetSIUnit(unitSymbol);
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Creates a unit with factor 1 and 16 digits and precision.
		/// </summary>
		protected Unit() {
			// Digits and precision of 16 are the pair that PrintNumberString(double, bool) treats
			// as the default; offset keeps its default of 0.
			factor = 1.0;
			digits = 16;
			precision = 16;
		}
		#endregion
		
		#region methods

		/// <summary>
		/// all unit are derived to the base class unit. This method obeys copy of
		/// a object of any unit derived class that was assigned to a object of type
		/// unit special the conversion parameter are copied here.
		/// </summary>
		/// <returns>the clone object of this object instance</returns>
		public object Clone() {
			// Shallow copy: the clone shares the symbols, factors, offsets and engSymbols arrays
			// with this instance, while factor, offset, digits, precision and baseValue are copied
			// as values.
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Sets the unit value in reference to the given double value.
		/// </summary>
		/// 
		/// <param name="initialValue">
		/// value as double
		/// </param>
		internal virtual void SetInitialValue(double initialValue) {
			// Same formula as ConvertToSI, but the result is kept in baseValue instead of being
			// returned.
			baseValue = initialValue * factor + offset;
		}

		/// <summary>
		/// Returns index of unit in <see cref="symbols"/>-array. If not can't found 0 is returned.
		/// </summary>
		/// <param name="unit">unit</param>
		/// <returns>index in array</returns>
		protected int GetIndex(string unit) {
			// Linear, case-sensitive scan; a miss also returns 0, which cannot be told apart from
			// the SI symbol, so check SupportsUnitSymbol first when that matters.
			for (int i = 0; i < this.symbols.Length; i++) {
				if (unit == this.symbols[i]) {
					return i;
				}
			}
			// if no symbol was found, we return the default 0
			// although this method is normally called, if symbol was found
			// there may be some exceptions, where not.
			return 0;
		}

		/// <summary>
		/// Tests whether the given unit supports the target unit symbol in unit symbol array.
		/// </summary>
		/// <param name="unit">
		/// A unit symbol to test (found in <code>symbols</code>)
		/// </param>
		/// <returns>
		/// <c>true</c>, if the unit is supported, otherwise <c>false</c>
		/// </returns>
		public bool SupportsUnitSymbol(string unit) {
			for (int i = 0; i < this.symbols.Length; i++) {
				if (unit == this.symbols[i]) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// return display of unit with unit symbol
		/// </summary>
		public override string ToString() {
			// A set symbol wins; only when it is null is the stored value printed with the SI
			// symbol in the current culture.
			if (unitSymbol != null) {
				return unitSymbol;
			}
			return ToString(0);
		}

		/// <summary>
		/// returns the string display of value for the required unit index
		/// </summary>
		public virtual string ToString(int unitIndex) {
			return string.Format(CultureInfo.CurrentCulture, "{0} {1}", this[unitIndex], UnitString(unitIndex));
		}

		/// <summary>
		/// returns the string display of value for the required unit index
		/// </summary>
		internal virtual string UnitString(int unitIndex) {
			return symbols[unitIndex];
		}

		/// <summary>
		/// Gets a copy of the unit symbols of this unit
		/// </summary>
		public string[] GetUnits() {
			// Returns a copy so callers cannot alter the table this unit reads from.
			return (string[])symbols.Clone();
		}
		#endregion
		#region comparison
		/// <summary>
		/// Tests whether the given unit is compatible with this unit
		/// </summary>
		/// <param name="unit">unit </param>
		/// <returns>true or false</returns>
		public virtual bool IsUnitCompatible(Unit unit) {
			// The same instance is compatible at once, and a UnitComposition argument decides with
			// its own check, reversed. Otherwise the test is by runtime type: the argument must be
			// of this unit's type or a subtype, so between a base and a derived unit type the
			// relation holds one way only, and a null argument gives false.
			if (ReferenceEquals(this, unit)) {
				return true;
			}

			UnitComposition targetUnit = unit as UnitComposition;
			if (targetUnit != null) {
				return targetUnit.IsUnitCompatible(this);
			}

			return this.GetType().IsInstanceOfType(unit);
		}
		#endregion

		/// <summary>
		/// Convert a value in this units's dimension to SI dimension.
		/// </summary>
		/// <param name="value">value in this unit</param>
		/// <returns>the value in SI-dimension</returns>
		public double ConvertToSI(double value) {
			// Example: with factor 0.001 and offset 0, 2500 becomes 2.5.
			return value * factor + offset;
		}

		/// <summary>
		/// Convert a value in SI-dimesion to this unit.
		/// </summary>
		/// <param name="value">value in SI-dimension</param>
		/// <returns>the value in this unit</returns>
		public double ConvertFromSI(double value) {
			// Inverse of ConvertToSI; a factor of 0 gives infinity or NaN rather than an
			// exception.
			return (value - offset) / factor;
		}
		
		/// <summary>
		/// Convert a value in SI-dimension using engineering class unit symbols.
		/// </summary>
		/// <param name="value">value in SI unit</param>
		/// <param name="engUnit">engineering unit</param>
		/// <returns>engineering value in engineering unit</returns>
		public double ConvertToENG(double value, out Unit engUnit) {
			// The value in this unit is the fallback when engSymbols is empty or no candidate is
			// better.
			double engValue = ConvertFromSI(value);
			engUnit = this;
			foreach (string engSymbol in engSymbols) {
				// Each symbol is resolved through UnitPool, so an unknown engineering symbol fails
				// there.
				Unit currentUnit = UnitPool.GetUnit(engSymbol);
				double currentEng = currentUnit.ConvertFromSI(value);
				// The first candidate whose magnitude lies in [1, 1000) wins and stops the scan;
				// otherwise the smallest magnitude seen so far is kept. Candidates giving 0.5 and
				// then 500 settle on 500; with 5000 and 2000000, 5000 is kept only if it is below
				// this unit's own value.
				if (System.Math.Abs(currentEng) >= 1.0 && System.Math.Abs(currentEng) < 1000.0) {
					engValue = currentEng;
					engUnit = currentUnit;
					break;
				} else {
					if (System.Math.Abs(currentEng) < System.Math.Abs(engValue)) {
						engValue = currentEng;
						engUnit = currentUnit;
					}
				}
			}
			return engValue;
		}

		/// <summary>
		/// Prints a number with given number of digits and precision after the
		/// decimal point.
		/// </summary>
		/// <param name="value">
		/// value to print
		/// </param>
		/// <param name="digits">
		/// number of stored digits for number
		/// </param>
		/// <param name="precision">
		/// precision after the decimal point
		/// </param>
		/// <param name="useExponentialFormat">
		/// exponential format for output?
		/// </param>
		/// <returns>
		/// the number string corresponding to the unit. The value of the unit
		/// depends actual unit, set for this instance.
		/// </returns>
		public static string PrintNumberString(double value, int digits, int precision, bool useExponentialFormat) {
			string result;
			StringBuilder format;
			// Fixed-point path, with one 0 in the format per precision digit, e.g. precision 3
			// builds {0:0.000}; a negative precision or the flag goes to the exponential branch.
			if ((precision >= 0) && (useExponentialFormat == false)) {
				format = new StringBuilder("{0:0.");
				for (int i = 0; i < precision; i++)
					format.Append("0");
				format.Append("}");
				result = string.Format(CultureInfo.CurrentCulture, format.ToString(), value);
				int _length;
				// _length counts the significant digits of result. Below 1 in magnitude it starts
				// at precision and drops one for each leading 0 after the separator, so 0.00123
				// with precision 5 prints as 0.00123 and counts 3.
				if (System.Math.Abs(value) < 1) {
					string _sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
					int _punkt = result.IndexOf(_sep, StringComparison.Ordinal);
					_length = precision;
					if (_punkt > 0) {
						for(int i = _punkt + _sep.Length; i < result.Length; i++) {
							if (_length <= 0 || result[i] != '0')
								break;
							_length--;
						}
					}
				} else {
					// At 1 or above it is the character count minus a sign and minus one separator
					// character, e.g. 123.46 with precision 2 counts 5.
					if (result[0] == '-' || result[0] == '+') {
						if (precision == 0)
							_length = result.Length - 1;
						else
							_length = result.Length - 2;
					} else {
						if (precision == 0)
							_length = result.Length;
						else
							_length = result.Length - 1;
					}
				}

				// When there are too many significant digits, _value is the number of decimals
				// that still fit: 123.46 with precision 2 and digits 4 gives _value 1, and the
				// result becomes 123.5.
				if (_length > digits) {
					// es passt noch nicht die Ziffern. Wir
					// versuchen genaueren String zu generieren
					
					// ersten Wert festlegen, der Ziffern verlngert:
					// das ist die Differenz, die mindestens bentigt wird
					int _value = (precision + digits) - _length;
					if (_value >= 0) {
						format = new StringBuilder("{0:0.");
						for (int i = 0; i < _value; i++)
							format.Append("0");
						format.Append("}");
						result = string.Format(CultureInfo.CurrentCulture, format.ToString(), value);
					} else {
						// Bitte? Wir haben noch zu viele Ziffern.
						// Also streichen.
						int _zahl = -_value;
						// No decimals fit, so the integer part is cut: 123456.7 with precision 1
						// and digits 3 gives _length 7 and _value -3. It is divided by 1000,
						// printed as 123, and 000 is appended to give 123000.
						format = new StringBuilder("1");
						for (int i = 0; i < _zahl; i++)
							format.Append("0");
						value = value / double.Parse( format.ToString(), CultureInfo.CurrentCulture);
						
						StringBuilder sb = new StringBuilder(
							                   string.Format(CultureInfo.CurrentCulture, "{0:0}", value));
						for (int i = 0; i < _zahl; i++)
							sb.Append("0");
						result = sb.ToString();

					}
				}
			} else {
				// Exponentialdarstellung.
				if (precision < 0)
					precision = -precision;
				// The exponential path uses the absolute precision and ignores digits, e.g. 12345
				// with precision 2 gives 1.23e+4.
				format = new StringBuilder("{0:0.");
				for (int i = 0; i < precision; i++)
					format.Append("0");
				format.Append("e+0}");
				result = string.Format(CultureInfo.CurrentCulture, format.ToString(), value);
			}
			return result;
		}

		/// <summary>
		/// return an exponential or double presentation of the value with precision attributes
		/// </summary>
		/// <param name="value">the double must be handled
		/// </param>
		/// <param name="useExponentialFormat">true,when an exponential presetation is used for value
		/// </param>
		/// <returns>string presentation of double value
		/// </returns>
		public string PrintNumberString(double value, bool useExponentialFormat) {
			// The constructor defaults of 16 and 16 select a pattern with up to 16 optional
			// decimals that drops trailing zeros; any other limits go to the static overload.
			if (digits == 16 && precision == 16) {
				if (useExponentialFormat) {
					return string.Format(CultureInfo.CurrentCulture, "{0:0.################e+0}", value);					
				} else {
					return string.Format(CultureInfo.CurrentCulture, "{0:0.################}", value);
				}
			} else {
				return PrintNumberString(value, (int)digits, (int)precision, useExponentialFormat);
			}
		}

		#region IEquatable<Unit> implementation
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="obj">An object to compare with this object.</param>
		public override bool Equals(object obj) {
			Unit u = obj as Unit;
			if (u == null) {
				return false;
			}
			// Any non-Unit, including null, is unequal; Unit arguments go to Equals(Unit).
			return Equals(u);
		}

		/// <summary>
		/// Returns a hashcode build by the unitsymbols hashcode plus the digits and precision.
		/// </summary>
		public override int GetHashCode() {
			// Uses the same three fields as Equals(Unit), so equal units hash alike; a null
			// unitSymbol throws NullReferenceException.
			return unitSymbol.GetHashCode() +  this.digits.GetHashCode() + this.precision.GetHashCode();
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals(Unit other) {
			if (other == null) {
				return false;
			}
			// Factor, offset and the runtime type are not compared, so two units with the same
			// symbol, digits and precision are equal even if their conversions differ.
			return (precision == other.precision && digits == other.digits && unitSymbol.Equals(other.unitSymbol));
		}
		#endregion
	}
}
