/*
 * Provides a named script parameter whose value is kept as an object and read back as T, together
 * with converters that build such parameters from name/value pairs and from framework parameters.
 * Both converters pick the generic argument by exact type and turn Quantity values into a double
 * plus a unit symbol. They return null for any type they do not list. GetSIValue reads a script
 * parameter back as a double in SI units.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
  /// <summary>
  /// The setters compare before assigning and skip assignments that would change nothing.
  /// </summary>
  public sealed class ScriptParameter<T> : IScriptParameter where T : IComparable<T>, IEquatable<T>
  {
    private string name;
    private object value;
    private string unit;
    public ScriptParameter(string name, T value) : this(name, value, string.Empty)
    {
    }

    public ScriptParameter(string name, T value, string unit)
    {
      if (name == null)
        throw new ArgumentNullException("name");
      this.name = name;
      // Stored boxed as object; the Value getter casts it back to T.
      this.value = value;
      this.unit = unit;
    }

    #region IScriptParameter Members

    public string Name
    {
      get { return this.name; }
      internal set
      {
        if (value == this.name)
          return;
        name = value;
      }
    }

    public object Value
    {
      // The setter accepts any object, so storing a value that is not a T makes this cast throw
      // InvalidCastException.
      get { return (T)this.value; }
      set
      {
        // Unit calls Equals on the new value, so assigning null to Unit throws
        // NullReferenceException.
        if (object.Equals(value, this.value))
          return;
        this.value = value;
      }
    }

    public string Unit
    {
      get
      {
        return unit;
      }
      set
      {
        if (value.Equals(unit))
          return;
        unit = value;
      }
    }

    public bool HasUnit
    {
      get
      {
        // Null and empty both count as no unit; the two-argument constructor stores an empty
        // string.
        return !string.IsNullOrEmpty(unit);
      }
    }
    #endregion
  }

  public static class ParameterConverters
  {
    public static IEnumerable<IScriptParameter> ConvertToScriptParameters(IEnumerable<KeyValuePair<string, object>> procedureParameterValues)
    {
      var listOfScriptParameters = new List<IScriptParameter>();

      // Each pair becomes one entry in the same order; a pair of an unlisted type adds a null
      // entry.
      foreach (var keyValuePair in procedureParameterValues)
      {
        listOfScriptParameters.Add(ToScriptParameter(keyValuePair));
      }

      return listOfScriptParameters;
    }

    private static IScriptParameter ToScriptParameter(KeyValuePair<string, object> keyValuePair)
    {
      IScriptParameter scriptParameter = null;

      // A null value carries no type, so it becomes a MachineObjectReference parameter holding
      // null.
      if (keyValuePair.Value == null)
      {
        scriptParameter = new ScriptParameter<MachineObjectReference>(keyValuePair.Key, null);
        return scriptParameter;
      }

      // Exact type comparison: subclasses and other numeric types such as long or decimal match no
      // branch and yield null.
      if (keyValuePair.Value.GetType().Equals(typeof(string)))
      {
        scriptParameter = new ScriptParameter<string>(keyValuePair.Key, (string)keyValuePair.Value);
        return scriptParameter;
      }
      if (keyValuePair.Value.GetType().Equals(typeof(int)))
      {
        scriptParameter = new ScriptParameter<int>(keyValuePair.Key, (int)keyValuePair.Value);
        return scriptParameter;
      }
      if (keyValuePair.Value.GetType().Equals(typeof(float)))
      {
        scriptParameter = new ScriptParameter<float>(keyValuePair.Key, (float)keyValuePair.Value);
        return scriptParameter;
      }
      if (keyValuePair.Value.GetType().Equals(typeof(double)))
      {
        scriptParameter = new ScriptParameter<double>(keyValuePair.Key, (double)keyValuePair.Value);
        return scriptParameter;
      }
      if (keyValuePair.Value.GetType().Equals(typeof(bool)))
      {
        scriptParameter = new ScriptParameter<bool>(keyValuePair.Key, (bool)keyValuePair.Value);
        return scriptParameter;
      }
      if (keyValuePair.Value.GetType().Equals(typeof(Quantity)))
      {
        // The unit form is kept, so a Quantity with ValueUnit 2.5 and symbol g becomes
        // ScriptParameter<double> with value 2.5 and unit g, not its SI value.
        Quantity quantity = (Quantity)keyValuePair.Value;
        scriptParameter = new ScriptParameter<double>(keyValuePair.Key, quantity.ValueUnit, quantity.Unit.UnitSymbol);
        return scriptParameter;
      }
      if (keyValuePair.Value.GetType().Equals(typeof(MachineObjectPath)))
      {
        MachineObjectPath machineObjectPath = (MachineObjectPath)keyValuePair.Value;
        scriptParameter = new ScriptParameter<MachineObjectPath>(keyValuePair.Key, machineObjectPath);
        return scriptParameter;
      }
      if (keyValuePair.Value.GetType().Equals(typeof(MachineObjectReference)))
      {
        MachineObjectReference machineObjectReference = (MachineObjectReference)keyValuePair.Value;
        scriptParameter = new ScriptParameter<MachineObjectReference>(keyValuePair.Key, machineObjectReference);
        return scriptParameter;
      }

      return scriptParameter;
    }

    public static IScriptParameter ToScriptParameter(this Base.ParameterFramework.IParameter parameter)
    {
      IScriptParameter scriptParameter = null;

      // Dispatches on the declared ValueType rather than the runtime type of Value, so the cast in
      // the chosen branch throws if the stored value is of another type.
      if (parameter.ParameterDescription.ValueType.Equals(typeof(string)))
      {
        scriptParameter = new ScriptParameter<string>(parameter.Name, (string)parameter.Value);
        return scriptParameter;
      }
      if (parameter.ParameterDescription.ValueType.Equals(typeof(int)))
      {
        scriptParameter = new ScriptParameter<int>(parameter.Name, (int)parameter.Value);
        return scriptParameter;
      }
      if (parameter.ParameterDescription.ValueType.Equals(typeof(float)))
      {
        scriptParameter = new ScriptParameter<float>(parameter.Name, (float)parameter.Value);
        return scriptParameter;
      }
      if (parameter.ParameterDescription.ValueType.Equals(typeof(double)))
      {
        // A unit-bearing double is taken from QuantityValue so its unit symbol travels with it;
        // without a unit the raw double is used.
        scriptParameter = parameter.ParameterDescription.HasUnit ?
          new ScriptParameter<double>(parameter.Name, parameter.QuantityValue.ValueUnit, parameter.QuantityValue.Unit.UnitSymbol) :
          new ScriptParameter<double>(parameter.Name, (double)parameter.Value);
        return scriptParameter;
      }
      if (parameter.ParameterDescription.ValueType.Equals(typeof(bool)))
      {
        scriptParameter = new ScriptParameter<bool>(parameter.Name, (bool)parameter.Value);
        return scriptParameter;
      }
      if (parameter.ParameterDescription.ValueType.Equals(typeof(Quantity)))
      {
        Quantity quantity = (Quantity)parameter.Value;
        scriptParameter = new ScriptParameter<double>(parameter.Name, quantity.ValueUnit, quantity.Unit.UnitSymbol);
        return scriptParameter;
      }
      if (parameter.ParameterDescription.ValueType.Equals(typeof(MachineObjectPath)))
      {
        MachineObjectPath machineObjectPath = (MachineObjectPath)parameter.Value;
        scriptParameter = new ScriptParameter<MachineObjectPath>(parameter.Name, machineObjectPath);
        return scriptParameter;
      }
      if (parameter.ParameterDescription.ValueType.Equals(typeof(MachineObjectReference)))
      {
        MachineObjectReference machineObjectReference = (MachineObjectReference)parameter.Value;
        scriptParameter = new ScriptParameter<MachineObjectReference>(parameter.Name, machineObjectReference);
        return scriptParameter;
      }

      // Reached only when ValueType matches none of the listed types.
      return scriptParameter;
    }

    public static double GetSIValue(this IScriptParameter parameter)
    {
      if (parameter == null)
        throw new ArgumentNullException("parameter");

      // A Quantity already carries its SI value, so no conversion is needed.
      if (parameter.Value is Quantity)
        return ((Quantity)parameter.Value).ValueSI;

      // A double with a unit is read as given in that unit, so 2.5 with unit g goes through a
      // Quantity and its ValueSI is returned.
      if (parameter.Value is double && parameter.HasUnit)
      {
        var quantity = new Quantity((double)parameter.Value, parameter.Unit);
        return quantity.ValueSI;
      }

      // Everything else is converted with the invariant culture: an int 3 gives 3.0, true gives
      // 1.0, the string 2.5 gives 2.5 and null gives 0. A non-numeric string throws
      // FormatException, and a value that is not IConvertible throws InvalidCastException.
      return Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);
    }
  }
}
