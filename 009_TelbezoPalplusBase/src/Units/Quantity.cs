/*
 * Value type that pairs a number with a Unit and always stores the number in SI form, converting
 * through the unit's ConvertToSI on construction and ConvertFromSI whenever a display value is
 * needed. Arithmetic operators combine the SI values and look up the result unit in UnitPool:
 * products and quotients go through a UnitComposition, while sums and differences of temperatures
 * use fixed symbols. Comparisons, Max, Min and Bound first check IsUnitCompatible and then work on
 * SI values, mostly through the Machine tolerance helpers. A default instance has no unit, and
 * members read the unit through the Unit property, which falls back to UnitPool.NoUnit.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Base.Units {
	public struct Quantity : IEquatable<Quantity>, IComparable<Quantity>, IComparable, IFormattable {
		#region data members
		/// <summary>
		/// Always in SI scale; the unit is only applied when reading ValueUnit, formatting or
		/// converting with ValueIn.
		/// </summary>
		private double value;
		private double precision;
		/// <summary>
		/// Null only in a default-constructed struct, so read it through the Unit property. The
		/// field is readonly, but calls made in Simplify act on the referenced object itself,
		/// because only the reference is fixed.
		/// </summary>
		private readonly Unit unit;
		#endregion
		
		#region ctor
		/// <summary>
		/// Quantity with given value and unit string and standard precision.
		/// </summary>
		/// <param name="value">value in given unit</param>
		/// <param name="unit">unit as unit instance</param>
		/// 
		/// <exception cref="ArgumentNullException">If <paramref name="unit"/> is null.</exception>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">if given unit is not in <see cref="UnitPool"/></exception>
		/// <exception cref="UnitException"> if there is any error with <see cref="UnitComposition"/></exception>
		public Quantity(double value, Unit unit) {
			// Checked before the unit is used, so a null unit fails here rather than inside
			// ConvertToSI.
			if (unit == null)
				throw new ArgumentNullException("unit");
			this.unit = unit;
			this.precision = Machine.MachinePrecision;
			// The input is taken to be in the given unit and is stored as value*factor + offset,
			// e.g. 2500 in a unit with factor 0.001 and offset 0 is stored as 2.5. The conversion
			// runs before Simplify, so it uses the composition's factor as it was on entry.
			this.value = unit.ConvertToSI(value);
			//Special case of composite unit
			if (this.unit is UnitComposition)
				Simplify();
		}
		
		/// <summary>
		/// Quantity with given value and unit string and given precision.
		/// </summary>
		/// <param name="value">value in given unit</param>
		/// <param name="unit">unit as unit instance</param>
		/// <param name="precision">scalar precision for comparison</param>
		/// 
		/// <exception cref="ArgumentNullException">If <paramref name="unit"/> is null.</exception>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">if given unit is not in <see cref="UnitPool"/></exception>
		/// <exception cref="UnitException"> if there is any error with <see cref="UnitComposition"/></exception>
		public Quantity(double value, Unit unit, double precision) {
			if (unit == null)
				throw new ArgumentNullException("unit");
			this.unit = unit;
			this.precision = precision;
			// Same conversion and Simplify order as the two-argument constructor; only the stored
			// precision differs.
			this.value = unit.ConvertToSI(value);
			//Special case of composite unit
			if (this.unit is UnitComposition)
				Simplify();
		}

		/// <summary>
		/// Quantity with given value and unit string and standard precision.
		/// </summary>
		/// <param name="value">value in given unit</param>
		/// <param name="unit">unit symbol</param>
		/// 
		/// <exception cref="ArgumentNullException">If <paramref name="unit"/> is null.</exception>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">if given unit is not in <see cref="UnitPool"/></exception>
		/// <exception cref="UnitException"> if there is any error with <see cref="UnitComposition"/></exception>
		public Quantity(double value, string unit) : this(value, UnitPool.GetUnit(unit)) {}
		/// <summary>
		/// Quantity with given value and unit string and given precision.
		/// </summary>
		/// <param name="value">value in given unit</param>
		/// <param name="unit">unit symbol</param>
		/// <param name="precision">scalar precision for comparison</param>
		/// 
		/// <exception cref="ArgumentNullException">If <paramref name="unit"/> is null.</exception>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">if given unit is not in <see cref="UnitPool"/></exception>
		/// <exception cref="UnitException"> if there is any error with <see cref="UnitComposition"/></exception>
		public Quantity(double value, string unit, double precision) : this(value, UnitPool.GetUnit(unit), precision) {}
		#endregion
		
		#region Methodes
        /// <summary>
        /// Returns the negation of this quantity
        /// </summary>
		public Quantity Negate() {
			// Negates the display value, not the SI value: with factor f and offset o an SI value
			// s becomes -(s-o)/f and is stored back as 2o - s, which is simply -s only when the
			// offset is 0.
			return new Quantity(-ValueUnit, unit);
		}

		/// <summary>
		/// Simplifies unit from this quantity. Should only be applied to <see cref="UnitComposition"/>s
		/// </summary>
		public void Simplify() {
			// as yields null for every non-composite unit, so the call does nothing there; for a
			// composition CalculateInitialFactor runs before Simplify, both on the shared unit
			// instance.
			UnitComposition composition = this.Unit as UnitComposition;
			if (composition != null) {
				composition.CalculateInitialFactor();
				composition.Simplify();
			}
		}

		/// <summary>
		/// Rounds <see cref="ValueUnit"/> to the given digits
		/// </summary>
		/// <param name="digits">rounding digits</param>
		public Quantity Round(int digits) {
			double _value = ValueUnit;
			// Rounds the display value, not the SI value, and rebuilds in the same unit;
			// System.Math.Round rounds halves to even, so Round(0) turns 2.5 into 2 and 3.5 into
			// 4.
			_value = System.Math.Round(_value, digits);
			return new Quantity(_value, unit);
		}

		/// <summary>
		/// Rounds <see cref="ValueUnit"/> to the given <see cref="Unit"/>s <see cref="Unit.Precision"/> attribute
		/// </summary>
		/// <param name="unit">Unit that provides the rounding digits</param>
		public Quantity Round(Unit unit) {
			// A matching symbol keeps this quantity's own unit and only takes the digits from the
			// argument; otherwise the result is expressed in the argument unit. Example: 1234.56
			// mm rounded to m with Precision 2 converts to 1.23456, rounds to 1.23 and returns
			// 1.23 m.
			if (this.Unit.UnitSymbol.Equals(unit.UnitSymbol)) {
				return Round(unit.Precision);
			}
			double _value = unit.ConvertFromSI(ValueSI);
			_value = System.Math.Round(_value, unit.Precision);
			return new Quantity(_value, unit);
		}

		/// <summary>
		/// Rounds <see cref="ValueUnit"/> to the given <see cref="Unit"/>s <see cref="Unit.Precision"/> attribute
		/// </summary>
		/// <param name="unit">Unit that provides the rounding digits</param>
		/// <param name="digits">Explicit digits for rounding</param>
		public Quantity Round(Unit unit, int digits) {
			// Same unit choice as Round(Unit), but the digits come from the caller and the
			// argument's Precision is ignored.
			if (this.Unit.UnitSymbol.Equals(unit.UnitSymbol)) {
				return Round(digits);
			}
			double _value = unit.ConvertFromSI(ValueSI);
			_value = System.Math.Round(_value, digits);
			return new Quantity(_value, unit);
		}

		/// <summary>
		/// Rounds <see cref="ValueSI"/> to the given digits
		/// </summary>
		/// <param name="digits">rounding digits</param>
		public Quantity RoundSI(int digits) {
			// Rounds in SI scale and converts back for the constructor, e.g. 1234 mm is SI 1.234,
			// RoundSI(2) gives 1.23 and the result is 1230 mm.
			double _value = value;
			_value = System.Math.Round(_value, digits);
			// The field is tested directly because it is null in a default instance; the rounded
			// SI value is then passed unchanged and the constructor throws ArgumentNullException.
			return new Quantity(unit != null ? unit.ConvertFromSI(_value) : _value, unit);
		}

		/// <summary>
		/// Bounds this Quantity to given range
		/// </summary>
		/// <param name="min">min value (inclusive)</param>
		/// <param name="max">max value (inclusive)</param>
		public Quantity Bound(Quantity min, Quantity max) {
			// Max first, then Min, so the result is the upper bound whenever min exceeds max, e.g.
			// 1 bounded to [4, 2] gives Max 4, then Min 2. The result keeps this quantity's unit,
			// and 5 in [0, 3] gives 3.
			return Min(Max(this, min), max);
		}


		/// <summary>
		/// Bounds this Quantity to given range
		/// </summary>
		/// <param name="minSI">min value (inclusive)</param>
		/// <param name="maxSI">max value (inclusive)</param>
		public Quantity Bound(double minSI, double maxSI) {
			// No unit check here: minSI and maxSI are raw SI numbers, and the result keeps this
			// quantity's unit.
			return Min(Max(this, minSI), maxSI);
		}
		
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals(Quantity other) {
			// Goes through the tolerant ==, so incompatible units give false instead of throwing.
			return this == other;
		}
		
		/// <summary>
		/// Returns true, if obj is Quantity and equals.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj) {
			if (obj == null)
				return false;
			// A boxed Quantity is unboxed to a copy before comparing; any other type gives false.
			if (!(obj is Quantity))
				return false;
			return this == (Quantity) obj;
		}

		public override int GetHashCode() {
			// Adds the SI value's hash to the hash of the SIUnit that UnitPool resolves for the
			// unit, so the display unit only matters through that SI unit.
			return value.GetHashCode() + Unit.SIUnit.GetHashCode();
		}
	    #endregion

	    #region IComparable implementation

		public int CompareTo(object other) {
			// Returning 1 ranks this instance above null or any other type, so those come first in
			// an ascending sort.
			if (other == null || !(other is Quantity)) {
				return 1;
			}
			
			return CompareTo((Quantity)other);
		}
		
		public int CompareTo(Quantity other) {
			// Incompatible units throw UnitException here, whereas the relational operators throw
			// ArgumentException.
			if (!Unit.IsUnitCompatible(other.Unit))
				throw new UnitException(string.Format(CultureInfo.InvariantCulture,
				                                      "Cannot compare because of incompatible unit: {0} <> {1}",
				                                      Unit.UnitSymbol, other.Unit.UnitSymbol));
			// Compares the raw SI doubles directly rather than through the Machine helpers the
			// operators use, so values that == treats as equal can still compare as nonzero.
			return ValueSI.CompareTo(other.ValueSI);
		}
		#endregion
	    #region string output

		/// <summary>
		/// Creates an output string with the unit specified by the unit symbol.
		///
		/// exampe: []
		/// <code>
		/// Quantity quantity = new Quantity(5.234,"mm");
		/// string outputString = quantity.ToString();
		/// // outputString = "5.234 mm"
		/// </code>
		/// </summary>
		/// <returns> <see cref="string"/> with value and unit symbol</returns>
		public override string ToString() {
			// Always the invariant culture, so the decimal separator is a dot whatever the current
			// culture is.
			return this.ToString(string.Empty, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Creates an output string with the unit specified by the unit symbol.
		///
		/// exampe: [#|1|Telbezo.Palplus.Base.Units.Quantity,ToStringAsOut]
		/// <code>
		/// Quantity quantity = new Quantity(5.23456,"mm");
		/// string outputString = quantity.ToString("f2",CultureInfo.CurrentUICulture);
		/// // outputString = "5.23 mm"
		/// </code>
		/// </summary>
		/// <returns> <see cref="string"/> with value and unit symbol</returns>
		public string ToString(string format, IFormatProvider formatProvider) {
			// A null or empty format uses the provider's default double formatting; any other
			// format string is applied to the display value, and the unit symbol is appended after
			// a space.
			if (string.IsNullOrEmpty(format)) {
				double _valueUnit = this.Unit.ConvertFromSI(this.value);
				return _valueUnit.ToString(formatProvider)+" "+this.Unit.UnitSymbol;
			}
			return this.Unit.ConvertFromSI(this.value).ToString(format, formatProvider)+" "+ this.Unit.UnitSymbol;
		}
	    #endregion

		#region public properties

		/// <summary>
		/// Gets the unit of this quantity. If no unit is specified unit will be returned
		/// </summary>
		/// <value>the unit instance</value>
		public Unit Unit {
			get {
				// Covers default(Quantity), whose unit field is null, so all readers see NoUnit
				// instead of null.
				return unit??UnitPool.NoUnit;
			}
		}

		/// <summary>
		/// Gets <see cref="value"/> converted from SI to <see cref="Unit"/>
		/// </summary>
		public double ValueUnit {
			get {
				// Reads through the Unit property, so a default instance converts with NoUnit.
				return this.Unit.ConvertFromSI(value);
			}
		}

		/// <summary>
		/// Gets <see cref="value"/>
		/// </summary>
		public double ValueSI {
			get { return value; }
		}
	    #endregion

		#region operations
	    #region convert
	    /// <summary>
	    /// Returns a double in the given unit if compatible.
		///
		/// example:
		/// <code>
		/// Quantity quantity = new Quantity(2.5,"m");
		/// double value = quantity.ValueIn("mm");
		/// // value = 2500;
		/// </code> 
	    /// </summary>
	    /// <param name="unit"></param>
	    /// <returns></returns>
		public double ValueIn(string unit) {
			// UnitPool.GetUnit resolves the symbol first, so an unknown symbol fails there before
			// the compatibility check.
			return ValueIn(UnitPool.GetUnit(unit));
		}

	    /// <summary>
	    /// Returns a double in the given unit if compatible.
	    /// </summary>
	    /// <param name="unit"></param>
	    /// <returns></returns>
		public double ValueIn(Unit unit) {
			// Compatibility is tested from this quantity's unit towards the target, which matters
			// because IsUnitCompatible on simple units is one-directional.
			if (!Unit.IsUnitCompatible(unit)) {
				throw new ArgumentException(
					string.Format(CultureInfo.InvariantCulture,"Incompatible unit: {0} <> {1}",Unit.UnitSymbol, unit.UnitSymbol));
			}
			// Converts with the target unit's factor and offset, e.g. SI 2.5 read in a unit with
			// factor 0.001 gives 2500.
			return unit.ConvertFromSI(this.value);
		}
		
		#endregion
		#region arithmetic operators
		/// <summary>
		/// Adds up two Quantity
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(0.1,"m");
		/// Quantity quantity2 = new Quantity(20,"mm");
		/// Quantity quantity = quantity1 + quantity2; 
		/// // outputString = "0.12 m"
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator +(Quantity op1, Quantity op2) {
			// Compatibility is checked from op1's side only, and the message names op2's symbol.
			if (!op1.Unit.IsUnitCompatible(op2.Unit)) {
				throw new ArgumentException("can't add incompatible unit: " + op2.Unit.UnitSymbol);
			}
			else {
				// For non-temperature units, the summed SI values are passed to the constructor as
				// a value in op1.Unit.SIUnit, so the display units of both operands are dropped.
				if ((!(op1.Unit is UnitTemperature)) && (!(op1.Unit is UnitTemperatureDifference))) {
					return new Quantity(op1.value + op2.value, op1.Unit.SIUnit);					
				}
				else {
					// Two temperature differences stay a difference ("dK"); any other mix where
					// op1 is a temperature or a difference, such as temperature plus difference,
					// becomes an absolute "K".
					if (op1.Unit is UnitTemperatureDifference && op2.Unit is UnitTemperatureDifference) {
						return new Quantity(op1.value + op2.value, "dK");
					}
					else {
						return new Quantity(op1.value + op2.value, "K");
					}
				}
			}
		}

		/// <summary>
		/// Subtracts up two Quantity
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(0.1,"m");
		/// Quantity quantity2 = new Quantity(20,"mm");
		/// Quantity quantity = quantity1 - quantity2; 
		/// // outputString = "0.08 m"
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator -(Quantity op1, Quantity op2) {
			// Follows the same unit rules as operator +, so two absolute temperatures also
			// subtract to "K", not "dK".
			if (!op1.Unit.IsUnitCompatible(op2.Unit)) {
				throw new ArgumentException("can't subtract incompatible unit: " + op2.Unit.UnitSymbol);
			}
			else {
				if ((!(op1.Unit is UnitTemperature)) && (!(op1.Unit is UnitTemperatureDifference))) {
					return new Quantity(op1.value - op2.value, op1.Unit.SIUnit);
				}
				else {
					if (op1.Unit is UnitTemperatureDifference && op2.Unit is UnitTemperatureDifference) {
						return new Quantity(op1.value - op2.value, "dK");
					} 
					else {
						return new Quantity(op1.value - op2.value, "K");
					}
				}
			}
		}

		/// <summary>
		/// Returns the negation of op
		/// </summary>
		public static Quantity operator -(Quantity op) {
			// Delegates to Negate, so for offset units the display value is mirrored, not the SI
			// value.
			return op.Negate();
		}

		/// <summary>
		/// Multiplies two Quantity.
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(2,"m");
		/// Quantity quantity2 = new Quantity(2,"m");
		/// Quantity quantity = quantity1 * quantity2; 
		/// // outputString = "4 m^2"
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator *(Quantity op1, Quantity op2) {
			// The product unit is built from both operand units and simplified, then its symbol
			// must be known to UnitPool. The product of the SI values is passed as a value in the
			// looked-up unit.
			UnitComposition targetUnit = new UnitComposition();
			targetUnit.AddToMultiplierUnits(op1.Unit);
			targetUnit.AddToMultiplierUnits(op2.Unit);
			targetUnit.Simplify();
			
			return new Quantity(op1.value * op2.value, UnitPool.GetUnit(targetUnit.UnitSymbol));
		}

		/// <summary>
		/// Multiplies double and Quantity.
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(0.1,"m");
		/// double op1 = 20;
		/// Quantity quantity = op1 * quantity1; 
		/// // outputString = "2 m"
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator *(double op1, Quantity op2) {
			// A single-unit composition is still simplified and looked up by symbol, so the result
			// carries the pooled unit for that symbol rather than op2's own instance.
			UnitComposition targetUnit = new UnitComposition();
			targetUnit.AddToMultiplierUnits(op2.Unit);
			targetUnit.Simplify();
			return new Quantity(op1 * op2.value, UnitPool.GetUnit(targetUnit.UnitSymbol));
		}

		/// <summary>
		/// Multiplies double and Quantity.
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(4,"m/s^2");
		/// double op1 = 5;
		/// Quantity quantity = quantity1 * op1; 
		/// // outputString = "20 m/s^2"
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator *(Quantity op1, double op2) {
			// Same rebuilding of the unit as the double-first overload; only the operand order
			// differs.
			UnitComposition targetUnit = new UnitComposition();
			targetUnit.AddToMultiplierUnits(op1.Unit);
			targetUnit.Simplify();
			return new Quantity(op1.value * op2, UnitPool.GetUnit(targetUnit.UnitSymbol));
		}

		/// <summary>
		/// Divides two Quantity.
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(9.81,"m/s^2");
		/// Quantity quantity2 = new Quantity(1,"s");
		/// Quantity quantity = quantity1 / quantity2; 
		/// // outputString = "9.81 m/s^3"
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator /(Quantity op1, Quantity op2) {
			// op1's unit goes to the multipliers and op2's to the divisors; a zero SI value in op2
			// gives infinity or NaN by double division rather than an exception.
			UnitComposition targetUnit = new UnitComposition();
			targetUnit.AddToMultiplierUnits(op1.Unit);
			targetUnit.AddToDivisorUnits(op2.Unit);
			targetUnit.Simplify();
			return new Quantity(op1.value / op2.value, UnitPool.GetUnit(targetUnit.UnitSymbol));
		}

		/// <summary>
		/// Divides double and Quantity.
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(1,"s");
		/// double op1 = 15;
		/// Quantity quantity = op1 / quantity1; 
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator /(double op1, Quantity op2) {
			// Only a divisor unit is added, so the result unit is the reciprocal of op2's unit.
			UnitComposition targetUnit = new UnitComposition();
			targetUnit.AddToDivisorUnits(op2.Unit);
			targetUnit.Simplify();
			return new Quantity(op1 / op2.value, UnitPool.GetUnit(targetUnit.UnitSymbol));
		}

		/// <summary>
		/// Divides double and Quantity.
		///
		/// example:
		/// <code>
		/// Quantity quantity1 = new Quantity(50,"kg*m/s^2");
		/// double op1 = 10;
		/// Quantity quantity = quantity1 / op1; 
		/// // outputString = "5 kg*m/s^2"
		/// </code>
		/// </summary>
		/// <param name="op1"></param>	
		/// <param name="op2"></param>
		/// <returns>a new <see cref=" Quantity"/></returns>
		public static Quantity operator /(Quantity op1, double op2) {
			// Divides the SI value by the plain number; the unit is rebuilt as in the scalar
			// product.
			UnitComposition targetUnit = new UnitComposition();
			targetUnit.AddToMultiplierUnits(op1.Unit);
			targetUnit.Simplify();
			return new Quantity(op1.value / op2, UnitPool.GetUnit(targetUnit.UnitSymbol));
		}

		/// <summary>
		/// Raises to power.
		/// <param name="op1">Left operand</param>
		/// <param name="exp2">Right operand</param>
		/// <returns>Result of operation</returns>
		/// </summary>
		public static Quantity operator ^(Quantity op1, int exp2) {
			// C# gives this operator the precedence of XOR, which is below +, * and even ==, so
			// write (q ^ 2) inside expressions. Exponent 0 returns a dimensionless 1 without
			// looking at op1.
			if (exp2 == 0)
				return new Quantity(1, UnitPool.NoUnit);
			Quantity result = op1;
			// Multiplies |exp2|-1 more times: for exp2 3 the loop runs for i 1 and 2, giving op1²
			// and then op1³, and each step rebuilds the unit through operator *.
			for (int i = 1; i < System.Math.Abs(exp2); i++) { 
				result *= op1;	
			}
			// A negative exponent inverts the positive power, e.g. exp2 -2 gives 1 / (op1 * op1)
			// through the double-by-Quantity division.
			return exp2 < 0 ? 1 / result : result;
		}
		#endregion

		#region comparison
		
		public static bool operator ==(Quantity op1, Quantity op2) {
			// Incompatible units compare as unequal instead of throwing, unlike the relational
			// operators; compatible values are equal when Machine.Equal accepts their SI values.
			if (op1.Unit.IsUnitCompatible(op2.Unit)) {
				if (Machine.Equal(op1.value, op2.value)) {
					return true;
				} else {
					return false;
				}
			} else {
				return false;
			}
		}

		public static bool operator !=(Quantity op1, Quantity op2) {
			return !(op1 == op2);
		}

		public static bool operator >(Quantity op1, Quantity op2) {
			// Unlike ==, incompatible units throw ArgumentException here; the same guard precedes
			// >=, < and <=.
			if (!op1.Unit.IsUnitCompatible(op2.Unit)) {
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
				                                      "Cannot compare because of incompatible unit: {0} <> {1}",
				                                      op1.Unit.UnitSymbol, op2.Unit.UnitSymbol));
			}
			return Machine.GreaterThan(op1.ValueSI, op2.ValueSI);
		}

		public static bool operator >=(Quantity op1, Quantity op2) {
			if (!op1.Unit.IsUnitCompatible(op2.Unit)) {
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
				                                      "Cannot compare because of incompatible unit: {0} <> {1}",
				                                      op1.Unit.UnitSymbol, op2.Unit.UnitSymbol));
			}
			return Machine.GreaterThanOrEqual(op1.ValueSI, op2.ValueSI);
		}

		public static bool operator <(Quantity op1, Quantity op2) {
			if (!op1.Unit.IsUnitCompatible(op2.Unit)) {
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
				                                      "Cannot compare because of incompatible unit: {0} <> {1}",
				                                      op1.Unit.UnitSymbol, op2.Unit.UnitSymbol));
			}
			return Machine.LessThan(op1.ValueSI, op2.ValueSI);
		}

		public static bool operator <=(Quantity op1, Quantity op2) {
			if (!op1.Unit.IsUnitCompatible(op2.Unit)) {
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
				                                      "Cannot compare because of incompatible unit: {0} <> {1}",
				                                      op1.Unit.UnitSymbol, op2.Unit.UnitSymbol));
			}
			return Machine.LessThanOrEqual(op1.ValueSI, op2.ValueSI);
		}
		
		#endregion

		#region conversion operators
		/// <summary>
		/// Converts <c>Quantity</c> to <c>double</c>,
		/// </summary>
		/// <param name="quantity">The Quantity to convert</param>
		/// <returns>The current quantity value in SI-units.
		/// </returns>
		public static explicit operator double(Quantity quantity) {
			// Yields the SI value, not the display value: (double)new Quantity(2500, "mm") gives
			// 2.5.
			return quantity.value;
		}
		#endregion
	    #region max/min
	    /// <summary>
		/// Returns the larger of a and b
		/// </summary>
		public static Quantity Max(Quantity a, Quantity b) {
			if(!a.Unit.IsUnitCompatible(b.Unit)) {
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
				                                      "Incompatible unit: {0} <> {1}",
				                                      a.Unit.UnitSymbol, b.Unit.UnitSymbol));
			}
			// The object initializer writes the private SI field after the constructor has run
			// with 0, so the larger SI value is kept without a round trip through the unit; the
			// result always carries a's unit, even when b is larger.
			return new Quantity(0,a.Unit) {value=System.Math.Max(a.ValueSI, b.ValueSI)};
		}
		
		/// <summary>
		/// Returns the larger of <paramref name="valueSI"/> and <paramref name="quantity"/>
		/// </summary>
		/// <param name="quantity">Quantity</param>
		/// <param name="valueSI">Raw value, must have SI-Units, of similar Units as quantity!</param>
		/// <returns>Larger value in SI</returns>
		public static Quantity Max(Quantity quantity, double valueSI) {
			// No compatibility check: valueSI is compared as a raw SI number, and the result takes
			// quantity's unit.
			return new Quantity(0,quantity.Unit) {value=System.Math.Max(quantity.ValueSI, valueSI)};
		}
		
		/// <summary>
		/// Returns the smaller of a and b
		/// </summary>
		public static Quantity Min(Quantity a, Quantity b) {
			if(!a.Unit.IsUnitCompatible(b.Unit)) {
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
				                                      "Incompatible unit: {0} <> {1}",
				                                      a.Unit.UnitSymbol, b.Unit.UnitSymbol));
			}
			// Same pattern as Max: the smaller SI value is set directly, and the result is in a's
			// unit.
			return new Quantity(0,a.Unit) {value=System.Math.Min(a.ValueSI, b.ValueSI)};
		}
		
		/// <summary>
		/// Returns the smaller of <paramref name="valueSI"/> and <paramref name="quantity"/>
		/// </summary>
		/// <param name="quantity">Quantity</param>
		/// <param name="valueSI">Raw value, must have SI-Units, of similar Units as quantity!</param>
		/// <returns>Smaller value in SI</returns>
		public static Quantity Min(Quantity quantity, double valueSI) {
			// The result takes quantity's unit even when the raw valueSI is the smaller value.
			return new Quantity(0,quantity.Unit) {value=System.Math.Min(quantity.ValueSI, valueSI)};
		}
		
		#endregion
		#endregion
	}
}
