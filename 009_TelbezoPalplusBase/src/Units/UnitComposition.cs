/*
 * Models physical units as products and quotients of other units, creates them from symbol strings
 * and checks whether two units share a dimension. UnitFactory fills a symbol-to-prototype map on
 * first use, and GetUnit returns a fresh instance of the matching type for a symbol.
 * UnitParserBinaryNode turns '*', '/' and '^' nodes of a parse tree into UnitComposition objects,
 * whose part lists flatten nested part-built compositions as they are added. After a composition
 * is built, CalculateInitialFactor folds the parts' factors into one, Simplify cancels matching
 * parts and renames the unit by SI symbols, and IsUnitCompatible compares the net power of each
 * base unit type. UnitLength, UnitMass and UnitMol keep parallel static tables of symbols, factors
 * and offsets, looked up by a symbol's position.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using NLog; 

#endregion

namespace Telbezo.Palplus.Base.Units
{
    #region UnitComposition

    /// <summary>
    /// A unit made of other units: the product of <see cref="MultiplierUnits"/> divided by the product of
    /// <see cref="DivisorUnits"/>, e.g. mL/min. The listed composites (UnitCompositionSpeed...) hold SI base
    /// units in their lists and take their factor from their symbol table; a composition built from parts
    /// takes the product of its parts' factors.
    /// </summary>
    internal class UnitComposition : Unit
    {
        /// <summary>
        /// Whether <see cref="Simplify"/> may cancel parts and rename the unit to its SI form.
        /// </summary>
        protected bool allowSimplify = true;

        /// <summary>
        /// Factors of the product; when filled only through AddToMultiplierUnits it never holds a
        /// plain part-built UnitComposition, since those are flattened into their parts.
        /// </summary>
        private readonly List<Unit> multiplierUnits = new List<Unit>();
        /// <summary>
        /// Units the product is divided by; filled like the multiplier list, with part-built
        /// compositions flattened and inverted.
        /// </summary>
        private readonly List<Unit> divisorUnits = new List<Unit>();

        public UnitComposition()
        {
            // A composition built from parts has a single symbol whose own factor is 1.
            symbols = new[] { string.Empty };
            factors = new[] { 1.0 };
            // One zero offset keeps the offset table the same length as the one-entry symbol and
            // factor tables.
            offsets = new[] { 0.0 };
        }

        /// <summary>
        /// Returns the live list, not a copy, so units added here directly skip the flattening done
        /// by AddToMultiplierUnits.
        /// </summary>
        public List<Unit> MultiplierUnits
        {
            get { return multiplierUnits; }
        }

        /// <summary>
        /// Also the live list; direct additions are not inverted or flattened.
        /// </summary>
        public List<Unit> DivisorUnits
        {
            get { return divisorUnits; }
        }

        /// <summary>
        /// Setting it to false makes Simplify return at once, leaving parts and symbol untouched.
        /// </summary>
        public bool AllowSimplify
        {
            get { return allowSimplify; }
            set { allowSimplify = value; }
        }

        /// <summary>
        /// Multiplies by <paramref name="unit"/>; the parts of a composition built from parts are taken over.
        /// </summary>
        public void AddToMultiplierUnits(Unit unit)
        {
            var composition = unit as UnitComposition;
            // Exact type test: only a plain part-built composition is flattened; a subclass such
            // as a listed composite is kept as one part, so its own symbol and factor survive.
            if (composition != null && composition.GetType() == typeof(UnitComposition))
            {
                // Taking over both lists keeps the quotient intact: adding a part-built m/s to an
                // empty composition gives multipliers [m] and divisors [s].
                multiplierUnits.AddRange(composition.multiplierUnits);
                divisorUnits.AddRange(composition.divisorUnits);
            }
            else
            {
                multiplierUnits.Add(unit);
            }
        }

        /// <summary>
        /// Divides by <paramref name="unit"/>; the parts of a composition built from parts are taken over inverted.
        /// </summary>
        public void AddToDivisorUnits(Unit unit)
        {
            var composition = unit as UnitComposition;
            // Same exact type test as in AddToMultiplierUnits; subclasses are added as one
            // divisor.
            if (composition != null && composition.GetType() == typeof(UnitComposition))
            {
                // Dividing by a/b equals multiplying by b/a, so the other's multipliers go below
                // and its divisors above: dividing kg by a part-built m/s gives multipliers [kg,
                // s] and divisors [m].
                divisorUnits.AddRange(composition.multiplierUnits);
                multiplierUnits.AddRange(composition.divisorUnits);
            }
            else
            {
                divisorUnits.Add(unit);
            }
        }

        /// <summary>
        /// Sets the factor to the symbol's own factor times the multipliers' factors divided by the divisors'.
        /// </summary>
        public void CalculateInitialFactor()
        {
            // Starts from this unit's own table factor, which for a composition built from parts
            // is the single entry 1, so the result is just the parts' product and quotient.
            double result = factors[GetIndex(unitSymbol)];
            foreach (Unit unit in multiplierUnits)
            {
                // Worked example: with multipliers km and g and divisor mm the loops give 1 * 1000
                // * 0.001 / 0.001 = 1000.
                result *= unit.Factor;
            }
            foreach (Unit unit in divisorUnits)
            {
                result /= unit.Factor;
            }
            factor = result;
            // Offsets cannot be carried through products or quotients, so the composition is
            // treated as a pure scale.
            offset = 0.0;
        }

        /// <summary>
        /// Cancels equal parts above and below the line and names the unit by the SI symbols of its parts,
        /// e.g. mm*s/s gives "m". The factor stays as it is.
        /// </summary>
        public void Simplify()
        {
            if (!allowSimplify)
            {
                return;
            }

            // Constants with factor 1 add neither dimension nor scale, so they are dropped before
            // cancelling; constants with any other factor stay.
            multiplierUnits.RemoveAll(IsNeutral);
            divisorUnits.RemoveAll(IsNeutral);
            // Walks the divisors from the end so RemoveAt(i) only shifts entries already visited.
            for (int i = divisorUnits.Count - 1; i >= 0; i--)
            {
                Unit divisor = divisorUnits[i];
                // A pair cancels only with the same runtime type and an exactly equal factor, so
                // s/s cancels while mm/m stays; each divisor removes at most the first matching
                // multiplier, so m*m/m leaves one m.
                int match = multiplierUnits.FindIndex(m => m.GetType() == divisor.GetType() && m.Factor == divisor.Factor);
                if (match >= 0)
                {
                    multiplierUnits.RemoveAt(match);
                    divisorUnits.RemoveAt(i);
                }
            }

            // Names come from the SI symbols of the remaining parts, so mm*s/s is named m while
            // the factor still describes millimetres.
            string numerator = SymbolOf(multiplierUnits);
            string denominator = SymbolOf(divisorUnits);
            if (denominator.Length == 0)
            {
                // If every part cancelled, both names are empty and the symbol becomes the empty
                // string.
                unitSymbol = numerator;
            }
            else
            {
                if (numerator.Length == 0)
                {
                    // A quotient with nothing above the line is written as 1/s.
                    numerator = "1";
                }
                // Parentheses appear only when the denominator holds a product: m/(s*kg), while
                // m/s^2 stays bare because a power contains no '*'.
                unitSymbol = numerator + "/" + (denominator.Contains("*") ? "(" + denominator + ")" : denominator);
            }
            // Replaces the symbol table with the new name alone, so lookups by the new symbol find
            // position 0, which still lines up with the one-entry factor table.
            symbols = new[] { unitSymbol };
        }

        /// <summary>
        /// Compares dimensions: both units must have the same base units with the same powers.
        /// </summary>
        public override bool IsUnitCompatible(Unit unit)
        {
            // Same instance is trivially compatible; a null unit never is.
            if (ReferenceEquals(this, unit))
            {
                return true;
            }
            if (unit == null)
            {
                return false;
            }

            // Counts the net power of each runtime unit type in both units, e.g. m*s/(s*s) gives
            // {UnitLength: 1, UnitTime: -1}, the same map as m/s, so the two match; because the
            // key is the type, mm and km count as one dimension.
            var own = new Dictionary<Type, int>();
            AddDimensions(this, 1, own);
            var other = new Dictionary<Type, int>();
            AddDimensions(unit, 1, other);
            // Equal sizes plus every own entry found in the other map with the same power means
            // the two maps are equal.
            return own.Count == other.Count && own.All(d => other.ContainsKey(d.Key) && other[d.Key] == d.Value);
        }

        /// <summary>
        /// Adds the powers of a unit's base parts into dimensions, scaled by power.
        /// </summary>
        private static void AddDimensions(Unit unit, int power, Dictionary<Type, int> dimensions)
        {
            // Recurses into any UnitComposition, listed composites included, and flips the sign
            // for each divisor level, so a divisor inside a divisor counts positive.
            var composition = unit as UnitComposition;
            if (composition != null)
            {
                foreach (Unit part in composition.multiplierUnits)
                {
                    AddDimensions(part, power, dimensions);
                }
                foreach (Unit part in composition.divisorUnits)
                {
                    AddDimensions(part, -power, dimensions);
                }
                return;
            }
            // Constants are dimensionless and add nothing.
            if (unit is UnitConstant)
            {
                return;
            }

            int current;
            // TryGetValue leaves current at 0 for a type not yet seen.
            dimensions.TryGetValue(unit.GetType(), out current);
            // Entries that reach power 0 are removed, so m*s/s and m give maps of the same size.
            if (current + power == 0)
            {
                dimensions.Remove(unit.GetType());
            }
            else
            {
                dimensions[unit.GetType()] = current + power;
            }
        }

        /// <summary>
        /// Only constants whose factor is exactly 1 count as neutral.
        /// </summary>
        private static bool IsNeutral(Unit unit)
        {
            return unit is UnitConstant && unit.Factor == 1.0;
        }

        /// <summary>
        /// Joins the SI symbols of <paramref name="units"/> with "*", repeated ones as powers: m*m*s gives "m^2*s".
        /// </summary>
        private static string SymbolOf(List<Unit> units)
        {
            // Parts whose SI symbol is empty add nothing to the name; GroupBy keeps groups in
            // order of first appearance, so s*m*s gives s^2*m.
            return string.Join("*", units
                .Select(u => u.SIUnitSymbol)
                .Where(s => s.Length > 0)
                .GroupBy(s => s)
                .Select(g => g.Count() == 1 ? g.Key : g.Key + "^" + g.Count())
                .ToArray());
        }
    }

    #endregion

    #region UnitFactory

    /// <summary>
    /// Creates units from symbol strings by looking up which unit type owns the symbol.
    /// </summary>
    internal static class UnitFactory
    {
        /// <summary>
        /// Symbol to prototype instance; null until the first ContainsUnit or GetUnit call fills
        /// it. One instance per type is shared by all of that type's symbols and serves only as a
        /// type marker.
        /// </summary>
        private static Dictionary<string, Unit> availableUnits;


        #region Methods
        #region Public
        /// <summary>
        /// Exact, case-sensitive key test with the default string comparer; a null argument makes
        /// ContainsKey throw ArgumentNullException.
        /// </summary>
        public static Boolean ContainsUnit(String unit)
        {
            if (availableUnits == null)
            {
                InitAvailableUnits();
            }

            return availableUnits.ContainsKey(unit);
        }

        /// <summary>
        /// Returns a new instance per call built from the symbol, so callers may change it without
        /// touching the shared prototype.
        /// </summary>
        public static Unit GetUnit(string unit)
        {
            if (availableUnits == null)
            {
                InitAvailableUnits();
            }

            if (availableUnits.ContainsKey(unit))
            {
                Unit retvalUnit = availableUnits[unit];

                // Type tests run in this order and the first match wins, so a type that derives
                // from another listed type must be tested before it.
                if (retvalUnit is UnitCompositionAcceleration)
                {
                    return new UnitCompositionAcceleration(unit);
                }
                if (retvalUnit is UnitCompositionArea)
                {
                    return new UnitCompositionArea(unit);
                }
                if (retvalUnit is UnitCompositionVolumeFlow)
                {
                    return new UnitCompositionVolumeFlow(unit);
                }
                if (retvalUnit is UnitCompositionVolumeAcceleration)
                {
                    return new UnitCompositionVolumeAcceleration(unit);
                }
                if (retvalUnit is UnitCompositionForce)
                {
                    return new UnitCompositionForce(unit);
                }
                if (retvalUnit is UnitCompositionPressure)
                {
                    return new UnitCompositionPressure(unit);
                }
                if (retvalUnit is UnitCompositionPower)
                {
                    return new UnitCompositionPower(unit);
                }
                if (retvalUnit is UnitCompositionEnergy)
                {
                    return new UnitCompositionEnergy(unit);
                }
                if (retvalUnit is UnitCompositionDynamicViscosity)
                {
                    return new UnitCompositionDynamicViscosity(unit);
                }
                if (retvalUnit is UnitCompositionKinematicViscosity)
                {
                    return new UnitCompositionKinematicViscosity(unit);
                }
                if (retvalUnit is UnitCompositionFrequency)
                {
                    return new UnitCompositionFrequency(unit);
                }
                if (retvalUnit is UnitCompositionSpeed)
                {
                    return new UnitCompositionSpeed(unit);
                }
                if (retvalUnit is UnitCompositionAngularVelocity)
                {
                    return new UnitCompositionAngularVelocity(unit);
                }
                if (retvalUnit is UnitCompositionAngularAcceleration)
                {
                    return new UnitCompositionAngularAcceleration(unit);
                }
                if (retvalUnit is UnitCompositionAngularJerk)
                {
                    return new UnitCompositionAngularJerk(unit);
                }
                if (retvalUnit is UnitCompositionJerk)
                {
                    return new UnitCompositionJerk(unit);
                }
                if (retvalUnit is UnitCompositionTemperatureSlope)
                {
                    return new UnitCompositionTemperatureSlope(unit);
                }
                if (retvalUnit is UnitCompositionInductance)
                {
                    return new UnitCompositionInductance(unit);
                }
				if (retvalUnit is UnitCompositionResistance)
				{
					return new UnitCompositionResistance(unit);
				}
				if (retvalUnit is UnitCompositionVoltsPerHertzRatio)
				{
					return new UnitCompositionVoltsPerHertzRatio(unit);
				}
				// Base and constant types follow the composites; each is built through its string
				// constructor, which, as in UnitLength(string), takes factor and offset from the
				// symbol's table position.
				if (retvalUnit is UnitConstant)
                {
                    return new UnitConstant(unit);
                }
                if (retvalUnit is UnitLength)
                {
                    return new UnitLength(unit);
                }
                if (retvalUnit is UnitMass)
                {
                    return new UnitMass(unit);
                }
                if (retvalUnit is UnitTemperature)
                {
                    return new UnitTemperature(unit);
                }
                if (retvalUnit is UnitTemperatureDifference)
                {
                    return new UnitTemperatureDifference(unit);
                }
                if (retvalUnit is UnitTime)
                {
                    return new UnitTime(unit);
                }
                if (retvalUnit is UnitMol)
                {
                    return new UnitMol(unit);
                }
                if (retvalUnit is UnitCurrent)
                {
                    return new UnitCurrent(unit);
                }
                if (retvalUnit is UnitVoltage)
                {
                    return new UnitVoltage(unit);
                }
                if (retvalUnit is UnitCandela)
                {
                    return new UnitCandela(unit);
                }
                if (retvalUnit is UnitAngle)
                {
                    return new UnitAngle(unit);
                }
                if (retvalUnit is UnitVolume)
                {
                    return new UnitVolume(unit);
                }
            }
            // Reached for an unknown symbol and for a prototype whose type none of the tests above
            // matches.
            throw new UnitException("Unknown unit: " + unit);
        }
        #endregion
        #region Private
        /// <summary>
        /// Registers every string each type's GetUnits returns; Dictionary.Add throws
        /// ArgumentException on a duplicate key, so a symbol may belong to only one type, while µm
        /// and um count as separate keys.
        /// </summary>
        private static void InitAvailableUnits()
        {
            availableUnits = new Dictionary<string, Unit>();
            // The same instance becomes the value for every symbol of its type.
            Unit temp = new UnitConstant();
            String[] tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitLength();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitMass();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitTemperature();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitTemperatureDifference();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitTime();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitMol();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCurrent();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitVoltage();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCandela();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitAngle();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            // UnitVolume is walked with foreach; the effect matches the index loops around it.
            temp = new UnitVolume();
            tempUnits = temp.GetUnits();
            foreach (String unit in tempUnits)
            {
                availableUnits.Add(unit, temp);
            }
            // Composite types are registered after the base types, each with its own symbol list.
            temp = new UnitCompositionAcceleration();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionArea();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionVolumeFlow();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionVolumeAcceleration();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionForce();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionPressure();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionPower();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionEnergy();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionDynamicViscosity();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionKinematicViscosity();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionFrequency();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionSpeed();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionAngularVelocity();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionAngularAcceleration();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionAngularJerk();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionJerk();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionTemperatureSlope();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
            temp = new UnitCompositionInductance();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                availableUnits.Add(tempUnits[i], temp);
            }
			temp = new UnitCompositionResistance();
			tempUnits = temp.GetUnits();
			for (int i = 0; i < tempUnits.Length; ++i)
			{
				availableUnits.Add(tempUnits[i], temp);
			}
			temp = new UnitCompositionVoltsPerHertzRatio();
			tempUnits = temp.GetUnits();
			for (int i = 0; i < tempUnits.Length; ++i)
			{
				availableUnits.Add(tempUnits[i], temp);
			}
		}
        /// <summary>
        /// Writes the symbols of each unit type to a text file, one per line, with a heading per
        /// group and a blank line after each; base types come first under "Base Units:", composites
        /// under "Composite Units:".
        /// </summary>
        private static void SaveAllUnits(string fileName)
        {
            // Dateiobejekt zum erstellen der neuen Datei erzeugen

            StreamWriter unitFile = new StreamWriter(fileName);

            Unit temp;
            // The first group heading follows directly on the next line, with no blank line
            // between.
            unitFile.WriteLine("Base Units:");
            unitFile.WriteLine("Constant Units:");
            temp = new UnitConstant();
            string[] tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Length Units:");
            temp = new UnitLength();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Mass Units:");
            temp = new UnitMass();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Temperature Units:");
            temp = new UnitTemperature();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("TemperatureDifference Units:");
            temp = new UnitTemperatureDifference();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Time Units:");
            temp = new UnitTime();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Mol Units:");
            temp = new UnitMol();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Current Units:");
            temp = new UnitCurrent();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Voltage Units:");
            temp = new UnitVoltage();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Candela Units:");
            temp = new UnitCandela();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Angle Units:");
            temp = new UnitAngle();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Volume Units:");
            temp = new UnitVolume();
            tempUnits = temp.GetUnits();
            foreach (String unit in tempUnits)
            {
                unitFile.WriteLine(unit);
            }
            unitFile.WriteLine();
 
            // Composites are listed in their own order here, with Area before Acceleration, unlike
            // the registration order.
            unitFile.WriteLine("Composite Units:");
            unitFile.WriteLine("Area Units:");
            temp = new UnitCompositionArea();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Acceleration Units:");
            temp = new UnitCompositionAcceleration();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Volume Flow Units:");
            temp = new UnitCompositionVolumeFlow();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Volume Acceleration Units:");
            temp = new UnitCompositionVolumeAcceleration();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Force Units:");
            temp = new UnitCompositionForce();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Pressure Units:");
            temp = new UnitCompositionPressure();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Power Units:");
            temp = new UnitCompositionPower();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Energy Units:");
            temp = new UnitCompositionEnergy();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Dynamic Viscosity Units:");
            temp = new UnitCompositionDynamicViscosity();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Kinematic Viscosity Units:");
            temp = new UnitCompositionKinematicViscosity();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Frequency Units:");
            temp = new UnitCompositionFrequency();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Speed Units:");
            temp = new UnitCompositionSpeed();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Angular Velocity Units:");
            temp = new UnitCompositionAngularVelocity();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Angular Acceleration Units:");
            temp = new UnitCompositionAngularAcceleration();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Angular Jerk Units:");
            temp = new UnitCompositionAngularJerk();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Jerk Units:");
            temp = new UnitCompositionJerk();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Temperature Slope Units:");
            temp = new UnitCompositionTemperatureSlope();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
            unitFile.WriteLine();
            unitFile.WriteLine("Inductance Units:");
            temp = new UnitCompositionInductance();
            tempUnits = temp.GetUnits();
            for (int i = 0; i < tempUnits.Length; ++i)
            {
                unitFile.WriteLine(tempUnits[i]);
            }
			unitFile.WriteLine();
			unitFile.WriteLine("Resistance Units:");
			temp = new UnitCompositionResistance();
			tempUnits = temp.GetUnits();
			for (int i = 0; i < tempUnits.Length; ++i)
			{
				unitFile.WriteLine(tempUnits[i]);
			}
			unitFile.WriteLine();
			unitFile.WriteLine("Volts per Hertz ratio Units:");
			temp = new UnitCompositionVoltsPerHertzRatio();
			tempUnits = temp.GetUnits();
			for (int i = 0; i < tempUnits.Length; ++i)
			{
				unitFile.WriteLine(tempUnits[i]);
			}
            // Close flushes the buffered lines to the file and releases it.
            unitFile.Close();
        }
        #endregion
        #endregion
    }
    #endregion

    #region Derived Length/Mass/Mol Units

    /// <summary>
    /// Length units with metres as base; symbols, factors and offsets are parallel arrays indexed
    /// by the same position.
    /// </summary>
    internal class UnitLength : Unit
    {
        #region Constructors
        public UnitLength()
        {
            // The static arrays are assigned by reference, so every instance shares them.
            symbols = LengthSymbols;
            engSymbols = engLengthSymbols;

            factors = LengthFactors;
            offsets = LengthOffsets;
            // A default instance is in metres: factor 1, offset 0.
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "m";
        }
        /// <summary>
        /// Stores the value in baseValue with the unit left at metres from the default constructor.
        /// </summary>
        public UnitLength(double value) : this()
        {
            baseValue = value;
        }
        /// <summary>
        /// Runs the default setup first, then assigns the value through the indexer for the given
        /// unit position.
        /// </summary>
        protected UnitLength(double value, Int32 unit) : this()
        {
            this[unit] = value;
        }
        protected UnitLength(double value, string unit) : this()
        {
            this[unit] = value;
        }
        public UnitLength(string unit) : this()
        {
            // Looks up the symbol's position and takes its factor and offset, e.g. "ft" at
            // position 5 gives factor 0.3048.
            this.factor = LengthFactors[this.GetIndex(unit)];
            this.offset = LengthOffsets[this.GetIndex(unit)];
            this.unitSymbol = unit;
        }
        #endregion

        #region Static Fields
		/// <summary>
		/// Order must match LengthFactors and LengthOffsets entry for entry; µm and um are two
		/// spellings with the same factor.
		/// </summary>
		protected static string[] LengthSymbols = new String[] {"m", "cm", "mm", "km", "in", "ft", "yard", "mile", "nmile", "µm", "um", "dm",
			"nm"};
		/// <summary>
		/// Holds only metric symbols, a subset of LengthSymbols.
		/// </summary>
		protected static string[] engLengthSymbols = new String[] {"km", "m", "mm", "µm", "um", "nm"};
		/// <summary>
		/// Each factor is metres per one of the unit: in gives 0.0254, mile 1609.344, nmile 1852,
		/// nm 1E-9.
		/// </summary>
		protected static Double[] LengthFactors = new Double[ ] {1.0, 0.01, 0.001, 1000.0, 0.0254, 0.3048, 0.9144, 1609.344, 1852.0, 0.000001, 0.000001, 0.1, 
			1E-9 };
		/// <summary>
		/// Thirteen zeros, one per symbol, so no length unit has an offset.
		/// </summary>
		protected static Double[] LengthOffsets = new Double[13];
		#endregion
    }

    /// <summary>
    /// Mass units with kilograms as base, using the same parallel-table layout as UnitLength.
    /// </summary>
    internal class UnitMass : Unit
    {
        #region Constructors
        public UnitMass()
        {
            symbols = MassSymbols;
            engSymbols = engMassSymbols;

            factors = MassFactors;
            offsets = MassOffsets;
            factor = 1.0;
            offset = 0.0;
            // A default instance is in kilograms with factor 1.
            unitSymbol = "kg";
        }
        public UnitMass(double value) : this()
        {
            baseValue = value;
        }
        protected UnitMass(double value, Int32 unit) : this()
        {
            this[unit] = value;
        }
        protected UnitMass(double value, string unit) : this()
        {
            this[unit] = value;
        }
        /// <summary>
        /// Takes factor and offset from the symbol's position, e.g. "lb" at position 7 gives
        /// 0.45359237 kg.
        /// </summary>
        public UnitMass(string unit) : this()
        {
            this.factor = MassFactors[this.GetIndex(unit)];
            this.offset = MassOffsets[this.GetIndex(unit)];
            this.unitSymbol = unit;
        }
        #endregion

        #region Static Fields
		/// <summary>
		/// µg and ug are two spellings, at positions 3 and 4, with the same factor.
		/// </summary>
		protected static string[] MassSymbols = new String[] {"kg", "g", "mg", "µg", "ug", "ng", "t", "lb", "oz"};
		/// <summary>
		/// Holds only the metric mass symbols, a subset of MassSymbols.
		/// </summary>
		protected static string[] engMassSymbols = new String[] {"kg", "g", "mg", "µg", "ug", "ng"};
		/// <summary>
		/// Kilograms per one of the unit: g 0.001, t 1000, ng 1E-12, oz 0.028349523125.
		/// </summary>
		protected static Double[] MassFactors = new Double[] {1.0, 0.001, 0.000001, 1E-09, 1E-09, 1E-12, 1000.0, 0.45359237, 0.028349523125};
		/// <summary>
		/// Nine zeros, one per symbol.
		/// </summary>
		protected static Double[] MassOffsets = new Double[9];
		#endregion
    }

    /// <summary>
    /// Amount-of-substance units with mol as base, in the same layout as UnitLength.
    /// </summary>
    internal class UnitMol : Unit
    {
        #region Constructors
        public UnitMol()
        {
            symbols = MolSymbols;
            engSymbols = engMolSymbols;

            factors = MolFactors;
            offsets = MolOffsets;
            factor = 1.0;
            offset = 0.0;
            unitSymbol = "mol";
        }
        public UnitMol(double value) : this()
        {
            baseValue = value;
        }
        protected UnitMol(double value, Int32 unit) : this()
        {
            this[unit] = value;
        }
        protected UnitMol(double value, string unit) : this()
        {
            this[unit] = value;
        }
        /// <summary>
        /// Takes factor and offset from the symbol's position, e.g. "kmol" at position 1 gives
        /// 1000.
        /// </summary>
        public UnitMol(string unit) : this()
        {
            this.factor = MolFactors[this.GetIndex(unit)];
            this.offset = MolOffsets[this.GetIndex(unit)];
            this.unitSymbol = unit;
        }
        #endregion

        #region Static Fields
		protected static string[] MolSymbols = new String[] {"mol", "kmol"};
		protected static string[] engMolSymbols = new String[] {"mol", "kmol"};
		/// <summary>
		/// kmol is 1000 mol.
		/// </summary>
		protected static Double[] MolFactors = new Double[] {1.0, 1000.0};
		/// <summary>
		/// Two zeros, one per symbol.
		/// </summary>
		protected static Double[] MolOffsets = new Double[2];
		#endregion
    }
    #endregion

    #region Parser
    #region UnitParserNode Classes
    /// <summary>
    /// A node of a unit expression tree; reading NodeUnit builds the unit the node stands for.
    /// </summary>
    internal abstract class UnitParserNode
    {
        #region Properties
        public abstract Unit NodeUnit { get; }
        #endregion
    }

    /// <summary>
    /// Joins two subtrees with '*', '/' or '^'.
    /// </summary>
    internal class UnitParserBinaryNode : UnitParserNode
    {
        #region Fields
        private readonly String op;
        private readonly UnitParserTree left;
        private readonly UnitParserTree right;
        #endregion

        #region Properties
        /// <summary>
        /// Builds a new UnitComposition on each read; neither CalculateInitialFactor nor Simplify
        /// runs here, so the caller must do both.
        /// </summary>
        public override Unit NodeUnit
        {
            get
            {
                UnitComposition retval = new UnitComposition();

                switch (op)
                {
                    case "*":
                        // Going through the Add methods flattens part-built subtrees, so (m/s)*kg
                        // ends as multipliers [m, kg] and divisors [s].
                        retval.AddToMultiplierUnits(left.NodeUnit);
                        retval.AddToMultiplierUnits(right.NodeUnit);
                        return retval;
                    case "/":
                        // Left goes above the line and right below; a part-built right side is
                        // inverted into place.
                        retval.AddToMultiplierUnits(left.NodeUnit);
                        retval.AddToDivisorUnits(right.NodeUnit);
                        return retval;
                    case "^":
                        // The right subtree's Value is read as the exponent and the left unit
                        // repeated that many times: m^2 adds m twice above the line, m^-2 adds m
                        // twice below.
                        if (right.NodeUnit.Value > 0.0)
                        {
                            // Math.Round rounds halves to even, so an exponent of 2.5 gives two
                            // copies and 0.4 gives none, returning an empty composition.
                            for (int i = 1; i <= Math.Round(right.NodeUnit.Value); ++i)
                            {
                                retval.AddToMultiplierUnits(left.NodeUnit);
                            }
                            return retval;
                        }
                        else if (right.NodeUnit.Value < 0.0)
                        {
                            for (int i = 1; i <= Math.Round(-right.NodeUnit.Value); ++i)
                            {
                                retval.AddToDivisorUnits(left.NodeUnit);
                            }
                            return retval;
                        }
                        else
                        {
                            // An exponent of exactly zero yields a plain UnitConstant instead of a
                            // composition.
                            return new UnitConstant();
                        }
                    default:
                        // Any operator other than the three above is rejected.
                        throw new UnitException("Unknown operator: " + op);
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the operator and both subtrees; nothing is evaluated until NodeUnit is read.
        /// </summary>
        public UnitParserBinaryNode(String op, UnitParserTree left, UnitParserTree right)
        {
            this.left = left;
            this.right = right;
            this.op = op;
        }
        #endregion
    }
    #endregion
    #endregion
}
