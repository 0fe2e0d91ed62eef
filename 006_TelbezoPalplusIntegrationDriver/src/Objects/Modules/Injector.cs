/*
 * Exposes a module of this kind as read-only typed properties. Each property passes a fixed key
 * string to the inherited TryGetValue and returns null, or an empty nullable, when that call
 * reports failure. The DriverModelObject attribute on the class is the only source of the static
 * TypeName, which reflection reads on every access. Nothing is stored here, so every property
 * reflects whatever the DirectModule base holds at the moment it is read.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Entities;
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "InjectorDescription")]
  public class Injector : DirectModule, IInjector, IConditioningStation
  {
    /// <summary>
    /// Internal, so instances can only be created inside this assembly; the class adds no state of
    /// its own.
    /// </summary>
    internal Injector()
    {
    }

    public static string TypeName
    {
      get
      {
        return Metadata.Name;
      }
    }

    private static DriverModelObjectAttribute Metadata
    {
      get
      {
        // With inherit set to false, only the attribute declared directly on this class counts;
        // the attribute is fetched again by reflection on each TypeName read and is never cached.
        object[] customAttributes = typeof (Injector).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
      }
    }

    public string Type
    {
      get
      {
        string result;
        if (TryGetValue("Type", out result))
          return result;
        return null;
      }
    }

    public int? MaxIndex
    {
      get
      {
        int result;
        // A failed MaxIndex lookup yields an int? with HasValue false, not 0, so callers must test
        // HasValue before using it.
        if (TryGetValue("MaxIndex", out result))
          return result;
        return new int?();
      }
    }

    public Quantity PenetrationSpeed
    {
      get
      {
        Quantity result;
        if (TryGetValue("PenetrationSpeed", out result))
          return result;
        return null;
      }
    }

    public Quantity DepenetrationSpeed
    {
      get
      {
        Quantity result;
        if (TryGetValue("DepenetrationSpeed", out result))
          return result;
        return null;
      }
    }

    public Quantity ZTolerance
    {
      get
      {
        Quantity result;
        if (TryGetValue("ZTolerance", out result))
          return result;
        return null;
      }
    }

    public Quantity PositionTolerance
    {
      get
      {
        Quantity result;
        if (TryGetValue("PositionTolerance", out result))
          return result;
        return null;
      }
    }

    public Quantity DefNdlPenetrDepth
    {
      get
      {
        Quantity result;
        if (TryGetValue("DefNdlPenetrDepth", out result))
          return result;
        return null;
      }
    }

    public Quantity MaxNdlPenetrDepth
    {
      get
      {
        Quantity result;
        if (TryGetValue("MaxNdlPenetrDepth", out result))
          return result;
        return null;
      }
    }

    public Quantity MinNdlPenetrDepth
    {
      get
      {
        Quantity result;
        if (TryGetValue("MinNdlPenetrDepth", out result))
          return result;
        return null;
      }
    }
  }
}
