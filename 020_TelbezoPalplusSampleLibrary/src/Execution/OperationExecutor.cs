/*
 * Evaluates the unary and binary operators of an interpreted expression language on boxed runtime
 * values: int, double, bool, string, Quantity (a number with a unit), null, and a TypeDeclaration
 * as the right side of a type test. The main binary Do sorts each operand into a type flag once,
 * switches on the operation, and inside each case tests the left type, then the right type,
 * returning the first match. Any pair that no branch handles breaks out of the switch to a single
 * NotImplementedException. Doubles and quantities are compared after rounding to FloatPrecision
 * digits, and mixed quantity arithmetic goes through SI values, with fixed result units for
 * certain dimension pairs. The smaller overloads turn quantities, expressions or quantity literals
 * into plain values and pass them back to the binary Do.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using System;
using System.Globalization;
using System.Linq;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
	/// <summary>
	/// Stateless helper: every member is static and no field changes, so calls do not depend on
	/// each other or on their order.
	/// </summary>
	static class OperationExecutor
	{
        /// <summary>
        /// Unit symbol given to every percentage result built below, and compared against operand
        /// unit symbols in multiplication and division.
        /// </summary>
        private const string percentSign = "%";
        /// <summary>
        /// Digits kept by Math.Round before doubles or quantities are compared. Math.Round(double,
        /// int) accepts 0 to 15 digits and throws ArgumentOutOfRangeException above that, so 15 is
        /// the largest allowed value. For example, 0.1 + 0.2 gives 0.30000000000000004, which
        /// rounds to 0.3 and so equals the literal 0.3.
        /// </summary>
        public static int FloatPrecision
        {
            get { return 15; }
        }

		/// <summary>
		/// The type name "Percentage" stores the fraction times 100 under the percent symbol, so
		/// 0.25 becomes 25 %. Any other name is looked up through Type.GetSIUnit and keeps the
		/// value unscaled.
		/// </summary>
		private static Quantity CreateQuantity(double value, string type)
		{
            if (type == "Percentage")
            {
                return new Quantity(100 * value, percentSign);
            }
            else
                return new Quantity(value, Type.GetSIUnit(type));
		}

		/// <summary>
		/// All type flags are computed up front, before the switch, so each case can test them in
		/// any order. Within a case the left-type blocks run in sequence, and a left type whose
		/// right type is unmatched falls through to the later blocks. For example, an int on the
		/// left and a null on the right passes the int block without returning and reaches the null
		/// checks.
		/// </summary>
		public static object Do(Operation operation, object leftOperand, object rightOperand)
		{
			var int_left = (leftOperand is int);
			var double_left = (leftOperand is double);
			var bool_left = (leftOperand is bool);
			var string_left = (leftOperand is string);
			var quantity_left = (leftOperand is Quantity);
			var null_left = (leftOperand == null);
			
			var int_right = (rightOperand is int);
			var double_right = (rightOperand is double);
			var bool_right = (rightOperand is bool);
			var string_right = (rightOperand is string);
			var quantity_right = (rightOperand is Quantity);
			var type_right = (rightOperand is TypeDeclaration);			
			var null_right = (rightOperand == null);


			switch (operation)
			{
				// The logical operators unbox both operands as bool. Any other type throws
				// InvalidCastException, and null throws NullReferenceException. Both operands are
				// already evaluated, so && and || cannot skip evaluating the right side here.
				case Operation.LogicalOr:
					return ((bool)leftOperand) || ((bool)rightOperand);
				case Operation.LogicalXor:
					return ((bool)leftOperand) ^ ((bool)rightOperand);
				case Operation.LogicalAnd:
					return ((bool)leftOperand) && ((bool)rightOperand);				
				// An int is promoted exactly when paired with a double or with a quantity's
				// ValueSI, and no rounding is applied to it. Rounding applies only when both sides
				// are double or SI values. A quantity is compared by its SI value alone, so 100 cm
				// and the plain number 1 test equal when the SI unit is the metre.
				case Operation.Equal:
                    if (int_left)
                    {
                        int int_leftValue = (int)leftOperand;
                        if (int_right)
                        {
                            return int_leftValue == (int)rightOperand;
                        }
                        if (double_right)
                        {
                            return int_leftValue == (double)rightOperand;
                        }
                        if (quantity_right)
                        {
                            return (int_leftValue == ((Quantity)rightOperand).ValueSI);
                        }
                    }
                    if (double_left)
                    {
                        double double_leftValue = (double)leftOperand;
                        if (int_right)
                        {
                            return double_leftValue == (int)rightOperand;
                        }
                        if (double_right)
                        {
                            return (Math.Round(double_leftValue, FloatPrecision) == Math.Round((double)rightOperand, FloatPrecision));
                        }
                        if (quantity_right)
                        {
                            return (Math.Round(double_leftValue, FloatPrecision) == Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
                        }
                    }
                    // A bool equals only another bool, and a string equals only another string,
                    // using ordinal == comparison. A bool compared with an int finds no branch and
                    // throws.
                    if (bool_left) 
                    {
                        if (bool_right) 
                        {
                            return (bool)leftOperand == (bool)rightOperand;
                        }
                    }
                    if (string_left) 
                    {
                        if (string_right)
                        {
                            return (string)leftOperand == (string)rightOperand;
                        }
                    }
                    if (quantity_left)
                    {
                        double leftQuantityValue = ((Quantity)leftOperand).ValueSI;
                        if (int_right)
                        {
                            return leftQuantityValue == (int)rightOperand;
                        }
                        if (double_right)
                        {
                            return Math.Round(leftQuantityValue, FloatPrecision) == Math.Round((double)rightOperand, FloatPrecision);
                        }
                        if (quantity_right)
                        {
                            return (Math.Round(leftQuantityValue, FloatPrecision) == Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
                        }
                    }
                    // Reached only after the typed blocks have not returned: null equals null; a
                    // non-null left with a null right falls to the next check and yields false.
                    if (null_left)
                    {
                        return null_right;
                    }

                    // Here the left is known to be non-null, so this always returns false.
                    if (null_right)
                    {
                        return null_left;
                    }

					// Breaking out of the switch leads to the NotImplementedException at the end
					// of the method.
					break;
				// Mirrors Equal branch for branch with the results negated, including the same
				// rounding rules. Null differs from any non-null value and does not differ from
				// null.
				case Operation.NotEqual:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							return int_leftValue != (int)rightOperand;
						}
						if (double_right)
						{
							return int_leftValue != (double)rightOperand;
						}
						if (quantity_right)
						{
							return int_leftValue != ((Quantity)rightOperand).ValueSI;
						}
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue != (int)rightOperand;
						}
						if (double_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) != Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) != Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					if (bool_left)
					{
						if (bool_right)
						{
							return (bool)leftOperand != (bool)rightOperand;
						}
					}
					if (string_left)
					{
						if (string_right)
						{
							return (string)leftOperand != (string)rightOperand;
						}
					}
					if (quantity_left)
					{
						double leftQuantityValue = ((Quantity)leftOperand).ValueSI;
						if (int_right)
						{
							return leftQuantityValue != (int)rightOperand;
						}
						if (double_right)
						{
							return (Math.Round(leftQuantityValue, FloatPrecision) != Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
							return (Math.Round(leftQuantityValue, FloatPrecision) != Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					if (null_left)
					{
						return !null_right;
					}

					if (null_right)
					{
						return !null_left;
					}

					break;
				// Ordering is defined only among int, double and Quantity. Bool, string and null
				// operands fall through to the exception. Int-int and int-double pairs compare
				// exactly, while pairs in which both sides are double or SI values are rounded
				// first.
				case Operation.LessThan:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							return int_leftValue < (int)rightOperand;
						}
						if (double_right)
						{
							return int_leftValue < (double)rightOperand;
						}
						if (quantity_right)
						{
							return int_leftValue < ((Quantity)rightOperand).ValueSI;
						}
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue < (int)rightOperand;
						}
						if (double_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) < Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) < Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
                    if (quantity_left)
                    {
                        double quantity_leftValue = ((Quantity)leftOperand).ValueSI;
                        if (int_right)
                        {
                            return quantity_leftValue < (int)rightOperand;
                        }
                        if (double_right)
                        {
                            return (Math.Round(quantity_leftValue, FloatPrecision) < Math.Round((double)rightOperand, FloatPrecision));
                        }
                        if (quantity_right)
                        {
                            return (Math.Round(quantity_leftValue, FloatPrecision) < Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
                        }
                    }
                    break; // Catch Wrong Datatypes
				// Same pairing and rounding rules as LessThan, using <=.
				case Operation.LessThanOrEqual:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							return int_leftValue <= (int)rightOperand;
						}
						if (double_right)
						{
							return int_leftValue <= (double)rightOperand;
						}
						if (quantity_right)
						{
							return int_leftValue <= ((Quantity)rightOperand).ValueSI;
						}
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue <= (int)rightOperand;
						}
						if (double_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) <= Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) <= Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					if (quantity_left)
					{
						double quantity_leftValue = ((Quantity)leftOperand).ValueSI;
						if (int_right)
						{
                            return quantity_leftValue <= (int)rightOperand;
						}
						if (double_right)
						{
                            return (Math.Round(quantity_leftValue, FloatPrecision) <= Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
                            return (Math.Round(quantity_leftValue, FloatPrecision) <= Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					break; // Catch Wrong Datatypes
				// Same pairing and rounding rules as LessThan, using >.
				case Operation.GreaterThan:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							return int_leftValue > (int)rightOperand;
						}
						if (double_right)
						{
							return int_leftValue > (double)rightOperand;
						}
						if (quantity_right)
						{
							return int_leftValue > ((Quantity)rightOperand).ValueSI;
						}
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue > (int)rightOperand;
						}
						if (double_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) > Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) > Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					if (quantity_left)
					{
                        double quantity_leftValue = ((Quantity)leftOperand).ValueSI;
						if (int_right)
						{
                            return quantity_leftValue > (int)rightOperand;
						}
						if (double_right)
						{
                            return (Math.Round(quantity_leftValue, FloatPrecision) > Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
							return (Math.Round(quantity_leftValue, FloatPrecision) > Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					break; // Catch Wrong Datatypes
				// Same pairing and rounding rules as LessThan, using >=.
				case Operation.GreaterThanOrEqual:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							return int_leftValue >= (int)rightOperand;
						}
						if (double_right)
						{
							return int_leftValue >= (double)rightOperand;
						}
						if (quantity_right)
						{
							return int_leftValue >= ((Quantity)rightOperand).ValueSI;
						}
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue >= (int)rightOperand;
						}
						if (double_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) >= Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
							return (Math.Round(double_leftValue, FloatPrecision) >= Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					if (quantity_left)
					{
                        double quantity_leftValue = ((Quantity)leftOperand).ValueSI;
						if (int_right)
						{
                            return quantity_leftValue >= (int)rightOperand;
						}
						if (double_right)
						{
                            return (Math.Round(quantity_leftValue, FloatPrecision) >= Math.Round((double)rightOperand, FloatPrecision));
						}
						if (quantity_right)
						{
                            return (Math.Round(quantity_leftValue, FloatPrecision) >= Math.Round(((Quantity)rightOperand).ValueSI, FloatPrecision));
						}
					}
					break; // Catch Wrong Datatypes
				// A type test needs a TypeDeclaration on the right, or it throws. The left value's
				// .NET type is mapped to a language type name and compared with the declared name
				// as an exact string.
				case Operation.Is:
					if (type_right) 
					{

                        string rightTypeName = ((TypeDeclaration)rightOperand).TypeDenoter.String;
                        string leftOpDataType = Type.ToDataType(leftOperand.GetType());

                        // Polymorphic values are treated as MachineObjectReference objects. Their
                        // DescriptionName is checked against the .NET name of the declared type,
                        // so a match can come from a related type rather than only from the exact
                        // name.
                        if (leftOpDataType == "Polymorphic")
                        {
                            leftOpDataType = ((MachineObjectReference)leftOperand).DescriptionName;                            
                            return Type.IsObjectOfACertainType(leftOpDataType, Type.ToDotNetTypeName(rightTypeName));
                        }
                        else 
                        {
                            return leftOpDataType == rightTypeName;
                        }							
					}
					break;
				// The int-int sum stays int. Any sum that includes a double becomes double.
				case Operation.Addition:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							return int_leftValue + ((int)rightOperand);
						}
						if (double_right)
						{
							return int_leftValue + ((double)rightOperand);
						}
						if (quantity_right)
						{
                            // Add int with unit; usefull if a constant is 0 default the type of the constant is int not unit
                            var leftOpQuantity = new Quantity(int_leftValue, ((Quantity)rightOperand).Unit.SIUnit);
                            return leftOpQuantity + ((Quantity)rightOperand);
						}
					}
					// A plain double beside a quantity is read as a value in that quantity's SI
					// unit before Quantity addition.
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue + ((int)rightOperand);
						}
						if (double_right)
						{
							return double_leftValue + ((double)rightOperand);
						}
						if (quantity_right)
						{
                            var leftOpQuantity = new Quantity(double_leftValue, ((Quantity)rightOperand).Unit.SIUnit);
                            return leftOpQuantity + ((Quantity)rightOperand);
						}
					}
					// An int or double on the right is wrapped in the left operand's SI unit, so 2
					// m + 3 reads the 3 as 3 m. The sum uses Quantity's own + operator.
					if (quantity_left)
					{
						Quantity quantity_leftValue = (Quantity)leftOperand;
						Quantity rightQuantity = default(Quantity);
						if (int_right)
						{
							rightQuantity = new Quantity((double)(int)rightOperand, quantity_leftValue.Unit.SIUnit);
						}
						else if (double_right)
						{
							rightQuantity = new Quantity((double)rightOperand, quantity_leftValue.Unit.SIUnit);
						}
						else if (quantity_right)
						{
							rightQuantity = (Quantity)rightOperand;
						}
						return (quantity_leftValue + rightQuantity);
					}
					// Concatenation applies only when both operands are strings. A string with a
					// number has no branch and throws.
					if (string_left)
					{
						if (string_right)
						{
							return String.Concat((string)leftOperand, (string)rightOperand);
						}
					}
					break;
				// Follows the Addition pairing rules, with the int-int difference staying int.
				case Operation.Subtraction:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							return int_leftValue - ((int)rightOperand);
						}
						if (double_right)
						{
							return int_leftValue - ((double)rightOperand);
						}
						if (quantity_right)
						{
                            var leftOpQuantity = new Quantity(int_leftValue, ((Quantity)rightOperand).Unit.SIUnit);
                            return leftOpQuantity - ((Quantity)rightOperand);
						}
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue - ((int)rightOperand);
						}
						if (double_right)
						{
							return double_leftValue - ((double)rightOperand);
						}
						if (quantity_right)
						{
                            var leftOpQuantity = new Quantity(double_leftValue, ((Quantity)rightOperand).Unit.SIUnit);
                            return leftOpQuantity - ((Quantity)rightOperand);
						}
					}
					// A plain number on the right is read in the left operand's SI unit, as in
					// Addition.
					if (quantity_left)
					{
						Quantity quantity_leftValue = (Quantity)leftOperand;
						Quantity rightQuantity = default(Quantity);
						if (int_right)
						{
							rightQuantity = new Quantity((double)(int)rightOperand, quantity_leftValue.Unit.SIUnit);
						}
						else if (double_right)
						{
							rightQuantity = new Quantity((double)rightOperand, quantity_leftValue.Unit.SIUnit);
						}
						else if (quantity_right)
						{
							rightQuantity = (Quantity)rightOperand;
						}
						string leftOperatorType = Type.GetQuantityDataType(quantity_leftValue);
						string rightOperatorType = Type.GetQuantityDataType(rightQuantity);
						// A difference of two temperatures is re-expressed in the SI unit
						// registered under "dK", keeping the SI value of the plain subtraction.
						// Every other pair keeps whatever unit Quantity's - operator produces.
						if ((leftOperatorType == "Temperature") && (rightOperatorType == "Temperature"))
						{
							return new Quantity((quantity_leftValue - rightQuantity).ValueSI, UnitPool.GetSIUnit("dK"));
						}
						return (quantity_leftValue - rightQuantity);
					}
					break; // Catch Wrong Datatypes
				// The int-int product stays int, and a product that includes a double is double.
				case Operation.Multiplication:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right) 
                        {
                            return int_leftValue * (int)rightOperand;
						}
						if (double_right)
						{
                            return int_leftValue * (double)rightOperand;
						}
						// A number times a quantity scales ValueUnit and keeps the right operand's
						// UnitSymbol, so the number stays paired with the symbol it was given in.
						// Either arm of the conditional yields that same symbol.
						if (quantity_right)
						{
                            var rightQuantity = (Quantity)rightOperand;
                            return new Quantity(int_leftValue * rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol == percentSign ? percentSign : rightQuantity.Unit.UnitSymbol);
						}
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
                            return double_leftValue * (int)rightOperand;
						}
						if (double_right)
						{
                            return double_leftValue * (double)rightOperand;
						}
						if (quantity_right)
						{
                            var rightQuantity = (Quantity)rightOperand;
                            return new Quantity(double_leftValue * rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol == percentSign ? percentSign : rightQuantity.Unit.UnitSymbol);
						}
					}
					// The left symbol is fixed once and reused for the int and double cases, which
					// scale ValueUnit the same way as the mirrored case above.
					if (quantity_left)
					{
						Quantity quantity_leftValue = (Quantity)leftOperand;
                        string leftUnitSymbol = quantity_leftValue.Unit.UnitSymbol == percentSign ? percentSign : quantity_leftValue.Unit.UnitSymbol;
						if (int_right)
						{
                            return new Quantity(quantity_leftValue.ValueUnit * ((int)rightOperand), leftUnitSymbol);
						}
						if (double_right)
						{
                            return new Quantity(quantity_leftValue.ValueUnit * ((double)rightOperand), leftUnitSymbol);
						}
						if (quantity_right)
						{
							Quantity quantity_rightValue = (Quantity)rightOperand;
							string leftOperatorType = Type.GetQuantityDataType(quantity_leftValue);
							string rightOperatorType = Type.GetQuantityDataType(quantity_rightValue);
							// Percentages are multiplied through their ValueUnit, with a factor of
							// 0.01 so that one percent factor is read as a fraction. For example,
							// 50 % × 20 % = 0.01 × 50 × 20 = 10 %, and 50 % × 4 m = 0.01 × 50 × 4
							// = 2 in the metre symbol.
							if (((leftOperatorType == "Percentage") && (rightOperatorType == "Percentage")))
							{
								return new Quantity(0.01 * quantity_leftValue.ValueUnit * quantity_rightValue.ValueUnit, percentSign);
							}
							if (leftOperatorType == "Percentage")
							{
								return new Quantity(0.01 * quantity_leftValue.ValueUnit * quantity_rightValue.ValueUnit, quantity_rightValue.Unit.UnitSymbol);
							}
							if (rightOperatorType == "Percentage")
							{
								return new Quantity(0.01 * quantity_leftValue.ValueUnit * quantity_rightValue.ValueUnit, quantity_leftValue.Unit.UnitSymbol);
							}
							// A speed times a time, in either order, multiplies the SI values and
							// returns them in the SI unit for "m".
							if (((leftOperatorType == "Speed") && (rightOperatorType == "Time")) || ((leftOperatorType == "Time") && (rightOperatorType == "Speed")))
							{
								return new Quantity(quantity_leftValue.ValueSI * quantity_rightValue.ValueSI, UnitPool.GetSIUnit("m"));
							}
							if (((leftOperatorType == "Flow") && (rightOperatorType == "Time")) || ((leftOperatorType == "Time") && (rightOperatorType == "Flow")))
							{
								return new Quantity(quantity_leftValue.ValueSI * quantity_rightValue.ValueSI, UnitPool.GetSIUnit("mL"));
							}
                            // This case multiplies the time's ValueSI by the angular speed's
                            // ValueUnit, whichever side each is on, and labels the result with the
                            // SI unit for "rad".
                            if (((leftOperatorType == "AngularSpeed") && (rightOperatorType == "Time")) || ((leftOperatorType == "Time") && (rightOperatorType == "AngularSpeed")))
							{
								var valueTmp = leftOperatorType == "Time" ? (quantity_leftValue.ValueSI * quantity_rightValue.ValueUnit): (quantity_leftValue.ValueUnit * quantity_rightValue.ValueSI);
                                return new Quantity(valueTmp, UnitPool.GetSIUnit("rad"));
							}
							// Any other pair of quantities returns a bare double: the product of
							// the SI values, with the unit dropped.
							return (quantity_leftValue.ValueSI * quantity_rightValue.ValueSI);
						}
					}
					break; // Catch Wrong Datatypes
				case Operation.Division:
					if (int_left)
					{
						int int_leftValue = (int)leftOperand;
						if (int_right)
						{
							// Int-int division truncates toward zero and stays int, so 7 / 2 gives
							// 3. A zero divisor throws DivideByZeroException, while any double
							// division by zero gives Infinity or NaN.
							return int_leftValue / ((int)rightOperand);
						}
						if (double_right)
						{
							return int_leftValue / ((double)rightOperand);
						}
                        // An int divided by a quantity divides by ValueUnit and keeps the right
                        // operand's symbol.
                        if (quantity_right)
                        {
                            var rightQuantity = (Quantity)rightOperand;
                            return new Quantity(int_leftValue / rightQuantity.ValueUnit, rightQuantity.Unit.UnitSymbol == percentSign ? percentSign : rightQuantity.Unit.UnitSymbol);
                        }
					}
					if (double_left)
					{
						double double_leftValue = (double)leftOperand;
						if (int_right)
						{
							return double_leftValue / ((int)rightOperand);
						}
						if (double_right)
						{
							return double_leftValue / ((double)rightOperand);
						}
						// A double divided by a quantity uses the divisor's ValueSI and scales by
						// 100, keeping the divisor's symbol. For example, 1.0 divided by a
						// quantity with ValueSI 4 gives 25.
						if (quantity_right)
						{
                            var rightQuantity = (Quantity)rightOperand;
                            return new Quantity( double_leftValue / rightQuantity.ValueSI * 100, rightQuantity.Unit.UnitSymbol == percentSign ? percentSign : rightQuantity.Unit.UnitSymbol);
						}
					}
					// A quantity divided by an int or a double divides ValueUnit and keeps the
					// left operand's symbol, so 6 m / 3 gives 2 m.
					if (quantity_left)
					{
						Quantity quantity_leftValue = (Quantity)leftOperand;
                        string leftUnitSymbol = quantity_leftValue.Unit.UnitSymbol == percentSign ? percentSign : quantity_leftValue.Unit.UnitSymbol;

						if (int_right)
						{
                           return new Quantity(quantity_leftValue.ValueUnit / ((int)rightOperand), leftUnitSymbol);
						}
						if (double_right)
						{
						    return new Quantity(quantity_leftValue.ValueUnit / ((double)rightOperand), leftUnitSymbol);
						}
						if (quantity_right)
						{
							Quantity quantity_rightValue = (Quantity)rightOperand;
							// Each recognised dimension pair divides SI values and assigns a fixed
							// unit. The Angle/Time pair resolves its unit through
							// UnitPool.GetUnit, whereas the other pairs use GetSIUnit.
							if ((Type.GetQuantityDataType(quantity_leftValue) == "Length") && (Type.GetQuantityDataType(quantity_rightValue) == "Time"))
							{
								return new Quantity(quantity_leftValue.ValueSI / quantity_rightValue.ValueSI, UnitPool.GetSIUnit("m/s"));
							}
							if ((Type.GetQuantityDataType(quantity_leftValue) == "Volume") && (Type.GetQuantityDataType(quantity_rightValue) == "Time"))
							{
								return new Quantity(quantity_leftValue.ValueSI / quantity_rightValue.ValueSI, UnitPool.GetSIUnit("mL/s"));
							}
							if ((Type.GetQuantityDataType(quantity_leftValue) == "Angle") && (Type.GetQuantityDataType(quantity_rightValue) == "Time"))
							{
								return new Quantity(quantity_leftValue.ValueSI / quantity_rightValue.ValueSI, UnitPool.GetUnit("rad/s"));
							}
							// A ratio of two percentages is returned as a percentage. For example,
							// ValueSI values of 0.5 and 0.25 give 2 × 100 = 200 %; the scale
							// cancels as long as both percentages share the same SI scaling.
							if ((Type.GetQuantityDataType(quantity_leftValue) == "Percentage") && (Type.GetQuantityDataType(quantity_rightValue) == "Percentage"))
							{
								return new Quantity((quantity_leftValue.ValueSI / quantity_rightValue.ValueSI) * 100, percentSign);
							}
							// A non-percentage divided by a percentage keeps the left operand's SI
							// unit symbol on the SI ratio.
							if (((Type.GetQuantityDataType(quantity_leftValue) != "Percentage") && (Type.GetQuantityDataType(quantity_rightValue) == "Percentage")))
							{
								return new Quantity(quantity_leftValue.ValueSI / quantity_rightValue.ValueSI, quantity_leftValue.Unit.SIUnitSymbol);
							}
							// Every other pair of quantities yields a bare double of the SI ratio,
							// with the unit dropped.
							return (quantity_leftValue.ValueSI / quantity_rightValue.ValueSI);
						} 
					}
					break; // Catch Wrong Datatypes

				// Modulo accepts only int and double operands, and the result is always a double.
				// Two ints are converted first, so 7 % 2 returns the double 1.0, and 7 % 0 gives
				// NaN rather than an exception. Quantities have no branch and throw.
				case Operation.Modulo:
					if (int_left)
					{
						if (int_right)
						{
							return (double)(int)leftOperand % (double)(int)rightOperand;
						}
						if (double_right)
						{
							return (int)leftOperand % ((double)rightOperand);
						}
					}
					if (double_left)
					{
						if (int_right)
						{
							return (double)leftOperand % ((int)rightOperand);
						}
						if (double_right)
						{
							return (double)leftOperand % (double)rightOperand;
						}
					}
					break; // Catch Wrong Datatypes

			} // switch



			// Every unmatched operation and type pair ends here. The message names both runtime
			// types and the operation, and it is formatted with the invariant culture.
			throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Binary operation not implemented for {0} {1} {2}", leftOperand.GetType(), operation, rightOperand.GetType()));
		}

		/// <summary>
		/// Unary counterpart of the binary Do. Flags are computed once, then the operation selects
		/// the branch, and unmatched pairs fall to the exception at the end.
		/// </summary>
		public static object Do(Operation operation, object singleOperand)
		{
			var int_operand = (singleOperand is int);
			var double_operand = (singleOperand is double);
			var quantity_operand = (singleOperand is Quantity);

			switch (operation)
			{
				// The operand is returned unchanged whatever its type, null included.
				case Operation.UnaryPlus:
					return singleOperand;
				// Negation keeps the operand's type: int stays int, double stays double, and a
				// quantity uses Quantity's unary minus. Bool, string and null throw.
				case Operation.UnaryMinus:
					if (int_operand)
					{
						return -(int)singleOperand;
					}				
					if (double_operand)
					{
						return -(double)singleOperand;
					}				
					if (quantity_operand)
					{
						return -((Quantity)singleOperand);
					}
					break; // Catch Wrong Datatypes	

				// The operand must be a boxed bool. Another type throws InvalidCastException, and
				// null throws NullReferenceException.
				case Operation.LogicalNot:
					return !((bool)singleOperand);					
			}

			throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Unary operation not implemented for {0} {1}", operation, singleOperand.GetType()));
		}

		/// <summary>
		/// Only LessThan is supported. The SI values are passed back to Do, so two quantities in
		/// different units of one dimension are compared as SI numbers, with the double rounding
		/// rule. Every other operation throws.
		/// </summary>
		public static object Do(Operation operation, Quantity leftOperator, Quantity rightOperator)
		{
			if (operation == Operation.LessThan) 
			{
				return Do(operation, leftOperator.ValueSI, rightOperator.ValueSI);
			}
			throw new NotImplementedException();
		}

		/// <summary>
		/// The type test compares the expression's DataType string with the declared type name as
		/// an exact string. Unlike the runtime Is branch, it does no polymorphic lookup.
		/// </summary>
		public static object Do(Operation operation, Expression leftOperator, TypeDeclaration rightOperator)
		{
			if (operation == Operation.Is) 
			{
				return leftOperator.DataType == rightOperator.TypeDenoter.String;
			}
			// For any other operation, the result of the inner Do is not used. The method throws
			// NotImplementedException unless the inner call throws first.
			Do(operation, leftOperator.Value, rightOperator.Value);
			throw new NotImplementedException();
		}

        /// <summary>
        /// Both literal values are widened to double through OperationTypeChecker.ToSuperSetValue.
        /// Each is then rebuilt as a Quantity from the string form of its PhysicalUnit, so literals
        /// written in different units can be compared by SI value. Only LessThan is handled; every
        /// other operation throws.
        /// </summary>
        public static object DoQuantity(Operation operation, QuantityLiteralExpression leftOperator, QuantityLiteralExpression rightOperator)
        {
            var leftValue = OperationTypeChecker.ToSuperSetValue(typeof(double), leftOperator.Value);
            var rightValue = OperationTypeChecker.ToSuperSetValue(typeof(double), rightOperator.Value);

            var leftQuantity = new Quantity((double)leftValue, leftOperator.PhysicalUnit.ToString());
            var rightQuantity = new Quantity((double)rightValue, rightOperator.PhysicalUnit.ToString());

            if (operation == Operation.LessThan)
            {
                return Do(operation, leftQuantity.ValueSI, rightQuantity.ValueSI);
            }
            throw new NotImplementedException();
        }

	}
}
