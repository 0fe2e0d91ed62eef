using System;
using System.Collections.Generic;
using System.Text;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Allows working with units. Avoids unnecessary instantiation of objects of type Unit.
	/// </summary>
	public static class UnitPool
	{
		#region Class Members

		/// <summary>
		/// Keys take the form "symbol|digits|precision", for example "mL|15|3".
		/// </summary>
		private static readonly Dictionary<string, Unit> unitPool = new Dictionary<string, Unit>();
		/// <summary>
		/// This field must stay declared after unitPool: static fields initialize in textual order,
		/// and GetUnit needs the dictionary to exist.
		/// </summary>
		public static readonly Unit NoUnit = GetUnit("");

		#endregion

		#region Public Methods

        /// <summary>
        /// Gets the Unit of given input string
        /// </summary>
        /// <param name="unit">string with units</param>
        /// <returns>created unit object</returns>
		public static Unit GetUnit(String unit)
		{
			// Uses the maximum precision of 15.
			return GetUnit(unit, 15);
		}

		/// <summary>
		/// Gets the core SI unit with same base dimensions as the unit parameter 
		/// </summary>
		/// <param name="unit">reference unit</param>
		/// <returns>Base SI unit</returns>
		public static Unit GetSIUnit(string unit)
		{
			// get reference unit (e.g. most yield mL)
			var referenceObject = GetUnit(unit);

			// get reference SI Unit
			var siSymbol = referenceObject.GetUnits()[0];
			// The SI lookup uses the first symbol the reference unit reports.
			var unitCount = referenceObject.GetUnits().Length;

			if(string.IsNullOrEmpty(siSymbol) && unitCount <= 1)
			{
				throw new UnitException("no SI unit found!");
			}

			return GetUnit(siSymbol);
		}

        /// <summary>
        /// Gets the Unit of given input string
        /// </summary>
        /// <param name="unit">string with units</param>
        /// <param name="precision">number of digits after comma</param>
        /// <returns>created unit object</returns>
		public static Unit GetUnit(String unit, short precision)
		{
			// Precision is capped at 15, the same value used for digits.
			if (precision > 15)
			{
				throw new ArgumentOutOfRangeException("precision");
			}

			// A null unit is treated as the empty symbol, so it yields the same pooled object as
			// NoUnit.
			if (unit == null) { unit = String.Empty; }

			// Digits are always stored as 15, so only symbol and precision tell entries apart.
			Unit retVal = FindInPool(unit, 15, precision);
			if (retVal == null)
			{
				retVal = Create(unit, 15, precision); //always store with maximum precision
				AddToPool(retVal);
			}
			return retVal;
		}

        #endregion

        #region Private Methods

        /// <summary>
        /// Add unit to pool
        /// </summary>
        /// <param name="unitObject">unit object</param>
		private static void AddToPool(Unit unitObject)
		{
			var keyBuilder = new StringBuilder();
			keyBuilder.Append(unitObject.UnitSymbol);
			keyBuilder.Append('|');
			keyBuilder.Append(unitObject.Digits);
			keyBuilder.Append('|');
			keyBuilder.Append(unitObject.Precision);

			// If two threads create the same unit, the first one added is kept; the object the
			// other thread created is still returned to that caller.
			lock (unitPool)
			{
				string key = keyBuilder.ToString();

				if (!unitPool.ContainsKey(key)) { unitPool.Add(key, unitObject); }
			}
		}

        /// <summary>
        /// Find a unit object in the pool
        /// </summary>
        /// <param name="unit">unit object identifier</param>
        /// <param name="digits">digits after comma</param>
        /// <param name="precision">precision</param>
        /// <returns>unit object</returns>
		private static Unit FindInPool(string unit, short digits, short precision)
		{
			Unit retVal;
			var keyBuilder = new StringBuilder();
			keyBuilder.Append(unit);
			keyBuilder.Append('|');
			keyBuilder.Append(digits);
			keyBuilder.Append('|');
			keyBuilder.Append(precision);
			lock (unitPool)
			{
				unitPool.TryGetValue(keyBuilder.ToString(), out retVal);
			}
			return retVal;
		}

        /// <summary>
        /// Creates a unit object
        /// </summary>
        /// <param name="unit">unit</param>
        /// <param name="digits">digits after comma</param>
        /// <param name="precision">precision</param>
        /// <returns>unit object</returns>
		private static Unit Create(string unit, short digits, short precision)
		{
			Unit retVal;

			// Known single symbols come directly from UnitFactory; anything else is parsed as an
			// expression.
			if (UnitFactory.ContainsUnit(unit))
			{
				retVal = UnitFactory.GetUnit(unit);
				retVal.UnitSymbol = unit;
				retVal.Precision = precision;
				retVal.Digits = digits;
			}
			else
			{
				var evaluator = new UnitParserEval(unit);
				retVal = evaluator.Evaluate;
				retVal.UnitSymbol = unit;
				retVal.Precision = precision;
				retVal.Digits = digits;
				// Simplification of complex units would prevent else to 
				// work for complex robot units e.g. round(m^2/(s^2))
				var unitComposition = retVal as UnitComposition;
			    if (unitComposition != null) 
                    unitComposition.AllowSimplify = false;
			}

            return retVal;
		}

		#endregion
	}
}
