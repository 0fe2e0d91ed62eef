/*
 * Wraps a quantity from the base units library so that callers can build values from a number and
 * a unit symbol, read them in their own unit or in SI, convert between compatible units, compare
 * them and compute with them through operators. Every member delegates to the single wrapped
 * QuantityObject. The arithmetic and comparison operators first reject null operands, then return
 * a new wrapper around the result of the same operator on the wrapped objects. Parse splits text
 * such as "12.5 mm" into a number and a unit symbol, and TryParse turns its FormatException into
 * false.
 */
using CommonQuantity = Telbezo.Palplus.Base.Units;
using System;
using System.Globalization;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver.Entities
{
	public class Quantity
	{
		/// <summary>
		/// Each constructor sets this once and every member reads it. Conversions and operators
		/// return new wrappers, so an instance's wrapped quantity is never replaced.
		/// </summary>
		internal readonly CommonQuantity.Quantity QuantityObject;

		/// <summary>
		/// Stores the given object as is, with no null check. The operators use this constructor to
		/// wrap the results of base-level arithmetic.
		/// </summary>
		internal Quantity ( CommonQuantity.Quantity value )
		{
			this.QuantityObject = value;
		}

		public Quantity ( double value )
		{
			// A plain number gets the pool's NoUnit, so it has no unit.
			QuantityObject = new CommonQuantity.Quantity(value,Telbezo.Palplus.Base.Units.UnitPool.NoUnit);
		}

		public Quantity ( Quantity value )
		{
			// Builds a fresh wrapped object from the source's value and unit symbol instead of
			// sharing its QuantityObject. A null source throws NullReferenceException.
			QuantityObject = new CommonQuantity.Quantity(value.Value,value.Unit);
		}

		public Quantity ( double value, string unit )
		{
			QuantityObject = new CommonQuantity.Quantity(value,unit);
		}


		/// <summary>
		/// Value is in the quantity's own unit and ValueSI is in the matching SI unit. The implicit
		/// double conversion below uses Value.
		/// </summary>
		public double Value
		{
			get { return QuantityObject.ValueUnit; }
		}

		public double ValueSI
		{
			get { return QuantityObject.ValueSI; }
		}

		public string Unit
		{
			get { return QuantityObject.Unit.UnitSymbol; }
		}

		public string UnitSI
		{
			get { return QuantityObject.Unit.SIUnitSymbol; }
		}


		public bool SupportsUnitSymbol ( string unitSymbol )
		{
			return QuantityObject.Unit.SupportsUnitSymbol(unitSymbol);
		}

		


		public Quantity ConvertTo ( string unit )
		{
			if (unit == null)
			{
				throw new ArgumentNullException("unit");
			}
			if (string.IsNullOrEmpty(unit))
			{
				throw new ArgumentException("unit cannot be empty");
			}


			// string.Equals is ordinal and case-sensitive. Only an exact symbol match returns this
			// same instance rather than a copy.
			if (this.Unit.Equals(unit) == true)
			{
				return this;
			}

			CommonQuantity.Quantity QuantityTemp = this.QuantityObject;
			Telbezo.Palplus.Base.Units.Unit unitTo = QuantityTemp.Unit;
		
			// A symbol the pool cannot resolve gives null, which is reported as an unsupported
			// unit.
			Telbezo.Palplus.Base.Units.Unit unitConverted = Telbezo.Palplus.Base.Units.UnitPool.GetUnit(unit);
			if(unitConverted == null)
			{
				throw new ArgumentException("The specified unit is not supported.");
			}


			// Compatibility is checked before converting, so that units of a different kind are
			// rejected with ArgumentException instead of producing a meaningless number.
			if(unitConverted.IsUnitCompatible(unitTo) == false)
			{
				throw new ArgumentException("The specified unit is not compatible to the unit of this parameter.");
			}



			Telbezo.Palplus.Base.Units.Unit unitDest = Telbezo.Palplus.Base.Units.UnitPool.GetUnit(unit);

			// The conversion goes through SI: this quantity's SI value is passed to the target
			// unit's ConvertFromSI, and the result is wrapped together with the requested symbol.
			double ConvertedQuantityValue = unitDest.ConvertFromSI(QuantityTemp.ValueSI);
			 
		
			Quantity Result =  new Quantity( ConvertedQuantityValue, unit);

			return Result;
		}



		/// <summary>
		/// Converts to "s" first, so the implicit double conversion then yields seconds. A unit
		/// that is not compatible with "s" makes ConvertTo throw ArgumentException.
		/// </summary>
		public TimeSpan ToTimeSpan ()
		{
			Quantity converted = this.ConvertTo("s");
			return TimeSpan.FromSeconds( converted );
		}





		public override string ToString ()
		{
			return this.QuantityObject.ToString();
		}

		/// <summary>
		/// Equality is whatever the wrapped objects define. Null and other types give false.
		/// </summary>
		public override bool Equals ( object obj )
		{
			if (object.ReferenceEquals(obj, null))
			{ /* Objekt ist null? */
				return false;
			}

			if ((obj is Quantity) == false)
			{ /* Objekt-Typ falsch? */
				return false;
			}

			Quantity otherQuantity = (Quantity)obj;

			return this.QuantityObject.Equals(otherQuantity.QuantityObject);
		}

		/// <summary>
		/// Delegates to the same wrapped object as Equals, so equal quantities hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
			return this.QuantityObject.GetHashCode();
		}


		/// <summary>
		/// A null op1 is equal only to a null op2. Otherwise Equals handles a null op2 by returning
		/// false.
		/// </summary>
		public static bool operator ==  ( Quantity op1,  Quantity op2 )
		{
			bool nullop1 = object.ReferenceEquals(op1, null);
			if (nullop1)
			{
				bool nullop2 = object.ReferenceEquals(op2, null);
				if (nullop2)
				{
					return true; /* beide null? => true */
				}
				else
				{
					return false;
				}
			}

			return op1.Equals(op2);
		}

		public static bool operator !=  ( Quantity op1,  Quantity op2 )
		{
			return !(op1 == op2);
		}

		/// <summary>
		/// Gives Value in the quantity's own unit, not in SI, so a quantity built as (1500, u)
		/// becomes 1500.0 whatever its SI value is. A null quantity throws NullReferenceException.
		/// </summary>
		public static implicit operator double ( Quantity quantity )
		{
			return quantity.Value;
		}


		public static  Quantity operator + ( Quantity op1,  Quantity op2 )
		{
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}
			if (object.ReferenceEquals(op2, null))
			{
				throw new ArgumentNullException("op2");
			}

			return new Quantity( op1.QuantityObject + op2.QuantityObject );
		}


		/// <summary>
		/// The double is taken to be in op1's unit. For op1 = 2 in unit u, op1 + 3 adds 3 u.
		/// </summary>
		public static  Quantity operator + ( Quantity op1, double op2 )
		{
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}

			return new Quantity(op1.QuantityObject + new CommonQuantity.Quantity(op2, op1.Unit));
		}





	    public static  Quantity operator - ( Quantity op1,  Quantity op2 )
	    {
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}
			if (object.ReferenceEquals(op2, null))
			{
				throw new ArgumentNullException("op2");
			}
			return new Quantity( op1.QuantityObject - op2.QuantityObject );
	    }


        /// <summary>
        /// As with +, the double is read in op1's unit before it is subtracted.
        /// </summary>
        public static  Quantity operator - ( Quantity op1, double op2 )
        {
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}
            return new Quantity ( op1.QuantityObject - new CommonQuantity.Quantity(op2, op1.Unit) );
        }

        public static  Quantity operator - ( Quantity op )
        {
			if (object.ReferenceEquals(op, null))
			{
				throw new ArgumentNullException("op");
			}
			// Negation is left to the base quantity's Negate.
			return new Quantity( op.QuantityObject.Negate() );
        }




		public static  Quantity operator * ( Quantity op1,  Quantity op2 )
		{
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}
			if (object.ReferenceEquals(op2, null))
			{
				throw new ArgumentNullException("op2");
			}
			return new Quantity( op1.QuantityObject * op2.QuantityObject );
		}


		public static  Quantity operator * ( double op1,  Quantity op2 )
		{
			if (object.ReferenceEquals(op2, null))
			{
				throw new ArgumentNullException("op2");
			}
			// Scales by a plain number. The unit handling is done by the base quantity's operator.
			return new Quantity( op1 * op2.QuantityObject );
		}


		public static  Quantity operator * ( Quantity op1, double op2 )
		{
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}
			return new Quantity ( op1.QuantityObject * op2 );
		}




		public static  Quantity operator / ( Quantity op1,  Quantity op2 )
		{
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}
			if (object.ReferenceEquals(op2, null))
			{
				throw new ArgumentNullException("op2");
			}
			return new Quantity( op1.QuantityObject / op2.QuantityObject );
		}


		public static  Quantity operator / ( double op1,  Quantity op2 )
		{
			if (object.ReferenceEquals(op2, null))
			{
				throw new ArgumentNullException("op2");
			}
			return new Quantity( op1 / op2.QuantityObject );
		}


		/// <summary>
		/// Only this division overload rejects a zero divisor itself. It throws
		/// DivideByZeroException before the base quantity is reached.
		/// </summary>
		public static  Quantity operator / ( Quantity op1, double op2 )
		{
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}
			if(op2 == 0.0)
			{
				throw new DivideByZeroException("op2");
			}
			return new Quantity( op1.QuantityObject / op2);
		}






		/// <summary>
		/// Here ^ raises to an integer power through the base quantity. C# still gives ^ lower
		/// precedence than * and +, so a * b ^ 2 parses as (a * b) ^ 2.
		/// </summary>
		public static  Quantity operator ^ ( Quantity op1, int exp2 )
		{
			if (object.ReferenceEquals(op1, null))
			{
				throw new ArgumentNullException("op1");
			}

			return new Quantity( op1.QuantityObject ^ exp2 );
		}






        /// <summary>
        /// Unlike == and !=, the ordering operators throw ArgumentNullException for a null operand
        /// instead of returning a result.
        /// </summary>
        public static bool operator >  ( Quantity op1,  Quantity op2 )
        {
            if (ReferenceEquals(op1, null))
            {
                throw new ArgumentNullException("op1");
            }
            if (ReferenceEquals(op2, null))
            {
                throw new ArgumentNullException("op2");
            }

            return op1.QuantityObject > op2.QuantityObject;
        }

        public static bool operator >=  (  Quantity op1,  Quantity op2 )
        {
            if (ReferenceEquals(op1, null))
            {
                throw new ArgumentNullException("op1");
            }
            if (ReferenceEquals(op2, null))
            {
                throw new ArgumentNullException("op2");
            }

            return op1.QuantityObject >= op2.QuantityObject;
        }

        public static bool operator <  ( Quantity op1,  Quantity op2 )
        {
            if (ReferenceEquals(op1, null))
            {
                throw new ArgumentNullException("op1");
            }
            if (ReferenceEquals(op2, null))
            {
                throw new ArgumentNullException("op2");
            }

            return op1.QuantityObject < op2.QuantityObject;
        }

        public static bool operator <=  ( Quantity op1,  Quantity op2 )
        {
            if (ReferenceEquals(op1, null))
            {
                throw new ArgumentNullException("op1");
            }
            if (ReferenceEquals(op2, null))
            {
                throw new ArgumentNullException("op2");
            }

            return op1.QuantityObject <= op2.QuantityObject;
        }




		public static Quantity Parse(string quantityExpression )
		{
			StringBuilder sb = new StringBuilder();
			string quantityString = null;
			string unitString = null;

			// The first letter, whitespace, '%' or '°' ends the number. That character and
			// everything after it, later digits included, becomes the unit text. "12.5 mm" gives
			// "12.5" and "mm". In "1e3 m" the exponent letter ends the number, which gives "1" and
			// "e3 m".
			foreach(char c in quantityExpression)
			{
				if(quantityString == null)
				{
					if((char.IsLetter(c) == true) || (char.IsWhiteSpace(c) == true) || (c == '%') || (c == '°'))
					{
						/* letzter Character vom Wert gefunden */
						quantityString = sb.ToString().Trim();
						sb = new StringBuilder();
						sb.Append(c);
						continue;
					}
				}
				sb.Append( c );
			}
			// If no splitting character was found, quantityString stays null and the whole input
			// lands here, so "42" fails the number parse below.
			unitString = sb.ToString().Trim();


			double quantity;
			// Thousands separators are excluded, so "1,500 m" fails: the comma stays in the number
			// text, and parsing it with the invariant culture returns false.
			if (string.IsNullOrEmpty(unitString) == true
				|| Double.TryParse( quantityString, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out quantity ) == false)
			{
				throw new FormatException("Quantity double value cannot be parsed" );
			}

			// A UnitException raised while building the quantity is rethrown as FormatException,
			// so Parse reports every bad input with one exception type, the one TryParse catches.
			try
			{
				return new Quantity(quantity, unitString);
			}
			catch(Telbezo.Palplus.Base.Units.UnitException e)
			{
				throw new FormatException(e.Message);
			}
		}




		/// <summary>
		/// On failure quantity stays null. Only FormatException becomes false, and other exceptions
		/// still propagate.
		/// </summary>
		public static bool TryParse ( string quantityExpression, out Quantity quantity )
		{
			quantity = null;
			try
			{
				quantity = Quantity.Parse(quantityExpression);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}

	}
}
