using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// This class represents an enumeration.
    /// </summary>
    /// <typeparam name="T">The underlying type of the enumeration. If you wish to create an enumeration over
    /// enum-values use the <see cref="FromEnumType"/> method.</typeparam>
    public class Enumeration<T> : IEnumeration where T : IEquatable<T>, IComparable<T>
    {
        /// <summary>
        /// Parallel to enumOptionNames: the value at index i belongs to the name at index i. Every
        /// add and remove must touch both lists together.
        /// </summary>
        readonly List<T> enumValues;
        readonly List<string> enumOptionNames;

        /// <summary>
        /// Starts with no options. FromPairs fills it through AddOption.
        /// </summary>
        public Enumeration() : this(new T[] { }, new string[] { }) { }

        /// <summary>
        /// Creates a new instance of the Enumeration class
        /// </summary>
        /// <param name="values">The values of the options of the enumeration</param>
        /// <param name="enumOptionNames">The names of the options, must be in the same order as the values of the 
        /// options.</param>
        /// <exception cref="ArgumentNullException">Thrown when either <paramref name="values"/> or
        /// <paramref name="enumOptionNames"/> are null.</exception>
        public Enumeration(IEnumerable<T> values, IEnumerable<string> enumOptionNames)
        {
            if(values == null) { throw new ArgumentNullException("values"); }
            if(enumOptionNames == null) { throw new ArgumentNullException("enumOptionNames"); }

            // Copies the inputs, so later changes to the source sequences do not affect this
            // instance.
            enumValues = new List<T>(values);
            this.enumOptionNames = new List<string>(enumOptionNames);
        }

        /// <summary>
        /// Creates a new instance of the Enumeration class from the specified enum type.
        /// </summary>
        /// <param name="enumType">Specifies the type from which to create the enumeration.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="enumType"/> is null.</exception>
        /// <exception cref="ArgumentException">Thrown when <paramref name="enumType"/> is not a valid Enumeration type.
        /// All valid enumeration types derive from the System.Enum class.</exception>
        /// <exception cref="ArgumentException">Thrown when the underlying type of <paramref name="enumType"/> is not a
        /// System.Int32.</exception>
        public static Enumeration<int> FromEnumType(Type enumType)
        {
            if(enumType == null) { throw new ArgumentNullException("enumType"); }
            if(!enumType.IsEnum) { throw new ArgumentException("The specified type needs to be an Enum type."); }
            // Values are read with Convert.ToInt32 into an Enumeration<int>, so only Int32-based
            // enums are accepted.
            if(Enum.GetUnderlyingType(enumType) != typeof(int))
            {
                throw new ArgumentException("Underlying type needs to be Int32.");
            }

            // Public static fields are the enum members. The instance field holding the underlying
            // value is not included. Order follows what GetFields returns.
            var fields = enumType.GetFields(BindingFlags.Static | BindingFlags.Public);
            int[] enumValues = new int[fields.Length];
            string[] enumNames = new string[fields.Length];

            for(int i = 0; i < fields.Length; i++)
            {
                enumNames[i] = fields[i].Name;
                enumValues[i] = Convert.ToInt32(fields[i].GetValue(null));
            }

            return new Enumeration<int>(enumValues, enumNames);
        }

        public Enumeration<T> MergeEnumType(Enumeration<T> value)
        {
            // Example: 3 options here and 2 in value give arrays of 5, with this instance's
            // options at 0 to 2 and value's at 3 to 4. Duplicates are kept, and lookups return the
            // first match.
            var newOptionNames = new string[value.EnumNames.Count() + enumOptionNames.Count];
            var newEnumValues = new T[value.EnumValues.Count() + enumValues.Count];
            int i = 0;
            int j = 0;

            foreach(string name in enumOptionNames)
            {
                newOptionNames[i] = name;
                i++;
            }

            foreach(T val in enumValues)
            {
                newEnumValues[j] = val;
                j++;
            }

            foreach(string name in value.EnumNames)
            {
                newOptionNames[i] = name;
                i++;
            }

            foreach(T val in value.EnumValues)
            {
                newEnumValues[j] = val;
                j++;
            }

            // Returns a new instance; neither this instance nor value is changed.
            return new Enumeration<T>(newEnumValues, newOptionNames);
        }

        /// <summary>
        /// Creates an new instance of the Enumeration class from the specified set of key-value pairs.
        /// </summary>
        /// <param name="pairs">Specifies the key-vlaue pairs from which to create the enumeration.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="pairs"/> is nulL.</exception>
        public static Enumeration<T> FromPairs(IEnumerable<KeyValuePair<T, string>> pairs)
        {
            if(pairs == null) { throw new ArgumentNullException("pairs"); }

            var result = new Enumeration<T>();

            foreach(var pair in pairs)
            {
                result.AddOption(pair.Key, pair.Value);
            }

            return result;
        }

        /// <summary>
        /// Adds an option to the enumeration.
        /// </summary>
        /// <param name="value">The value of the new option.</param>
        /// <param name="enumOptionName">The name of the new option.</param>
        public void AddOption(T value, string enumOptionName)
        {
            // No duplicate check. A repeated value or name is only reachable through lookups if it
            // appears earlier.
            this.enumValues.Add(value);
            this.enumOptionNames.Add(enumOptionName);            
        }

        /// <summary>
        /// Gets all enumeration option values.
        /// </summary>
        public IEnumerable<T> EnumValues { get { return enumValues; } }

        /// <summary>
        /// Gets a value indicating whether the none object is present in this enumeration.
        /// </summary>
        public bool IsNoneAllowed
        {
            // For a reference type T, default(T) is null, so this looks for a null entry among the
            // values.
            get { return enumValues.Contains(default(T)); }
            set
            {
                if(value != IsNoneAllowed)
                {
                    if(value)
                    {
                        // Appended at the end, so it becomes the last option.
                        enumValues.Add(default(T));
                        enumOptionNames.Add("none");
                    }
                    else
                    {
                        // Reached only after the getter reported a default(T) entry. The value and
                        // its name are removed at the same index so the two lists stay paired.
                        int index = IndexOf(default(T));
                        enumValues.RemoveAt(index);
                        enumOptionNames.RemoveAt(index);
                    }
                }
            }
        }

        public T GetEnumValue(int index)
        {
            if(index < 0 || index >= enumValues.Count) { throw new ArgumentOutOfRangeException("index"); }

            return enumValues[index];
        }

        public string GetEnumOptionName(int index)
        {
            if(index < 0 || index >= enumOptionNames.Count) { throw new ArgumentOutOfRangeException("index"); }

            return enumOptionNames[index];
        }

        object IEnumeration.GetValueByOptionName(string enumOptionName)
        {
            return GetValueByOptionName(enumOptionName);
        }

        public T GetValueByOptionName(string enumOptionName)
        {
            // Uses the first match and compares names by exact, case-sensitive string equality.
            int index = enumOptionNames.IndexOf(enumOptionName);
            // The upper bound covers a names list longer than the values list, since the
            // constructor does not require equal lengths.
            if(index < 0 || index >= enumValues.Count)
            {
                throw new ArgumentException("The requested enum option value does not exist.");
            }
            return enumValues[index];
        }

        public string GetEnumOptionName(T value)
        {
            int index = enumValues.IndexOf(value);
            // The upper bound covers a values list longer than the names list.
            if(index < 0 || index >= enumOptionNames.Count)
            {
                throw new ArgumentException("There is no localized description for the specified value");
            }

            return enumOptionNames[index];
        }

        /// <summary>
        /// Gets the amount of option of this enumeration.
        /// </summary>
        public int Count { get { return enumValues.Count; } }

        public int IndexOf(object value)
        {
            // Null passes this check so it can match a null entry.
            if(value != null && !(value is T))
            {
                throw new ArgumentException("Object is not of the underlying enum type.");
            }
            return enumValues.IndexOf((T)value);
        }

        /// <summary>
        /// Returns an enumerator going over the different enum option values.
        /// </summary>
        IEnumerable<object> IEnumeration.EnumValues
        {
            get
            {
                // Boxes each value on demand. Changing the list while this is enumerated makes
                // List<T> throw InvalidOperationException.
                foreach(var value in enumValues) { yield return value; }
            }
        }

        /// <summary>
        /// Gets a collection of names for each entry in the Enumeration.
        /// </summary>
        public IEnumerable<string> EnumNames
        {
            get { return enumOptionNames; }
        }

        object IEnumeration.GetEnumValue(int index)
        {
            if(index < 0 || index >= enumValues.Count) { throw new ArgumentOutOfRangeException("index"); }

            return enumValues[index];
        }

        public bool Contains(T value)
        {
            return enumValues.Contains(value);
        }

        public int IndexOf(T value)
        {
            return enumValues.IndexOf(value);
        }
    }
}
