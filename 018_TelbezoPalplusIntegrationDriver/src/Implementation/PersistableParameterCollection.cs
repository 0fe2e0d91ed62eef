/*
 * Stores parameters as serializable key/value entries that can later be written back into a
 * ParameterCollection. Each entry applies itself through SetValueToCollection, and the quantity
 * subclass also passes its unit.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
  [Serializable]
  class PersistableParameterCollection
  {
    /// <summary>
    /// Keeps entries in insertion order and does not check for duplicate keys.
    /// </summary>
    internal readonly List<PersistableParameter> Parameters = new List<PersistableParameter>();

    internal void Add(PersistableParameter persistableParameter)
    {
      Parameters.Add(persistableParameter);
    }
  }

  [Serializable]
  class PersistableParameter
  {
    protected string key;
    protected object value;

    internal PersistableParameter(string key, object value)
    {
      this.value = value;
      this.key = key;
    }

    /// <remarks>This model forces recursion when it comes to quantities (see QuantityPersistableParameter)</remarks>
    protected internal virtual void SetValueToCollection(ParameterCollection theCollection)
    {
      theCollection.SetValue(key, value);
    }
  }

  [Serializable]
  class QuantityPersistableParameter : PersistableParameter
  {
    protected string unit;

    internal QuantityPersistableParameter(string key, double value, string unit) : base(key, value)
    {
      this.unit = unit;
    }

    protected internal override void SetValueToCollection(ParameterCollection theCollection)
    {
      // The base class stores the value as object, so this cast unboxes it. The cast holds because
      // this constructor accepts only a double.
      theCollection.SetValue(key, (double)value, unit);
    }
  }

}
