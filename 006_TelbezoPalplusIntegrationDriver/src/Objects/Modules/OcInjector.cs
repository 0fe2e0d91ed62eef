/*
 * Exposes a module of this kind through read-only values for Type, MaxIndex, DynRedFactor,
 * IsHomed, ActualPosition, speeds, depths and tolerances, each fetched by a literal key through
 * the inherited TryGetValue. A failed lookup gives null for reference results and an empty
 * nullable for int, double and bool results. Values are read on demand and nothing is cached, so
 * ActualPosition and IsHomed reflect the base module's contents at the time of the call.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Entities;
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "OcInjectorDescription")]
  public class OcInjector : DirectModule, IInjector
  {
    internal OcInjector()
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
        object[] customAttributes = typeof (OcInjector).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        // Reflection runs on each TypeName read and looks only at attributes declared directly on
        // OcInjector.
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
        if (TryGetValue("MaxIndex", out result))
          return result;
        return new int?();
      }
    }

    public double? DynRedFactor
    {
      get
      {
        double result;
        // A failed lookup returns a double? with HasValue false, which is different from a stored
        // 0.0; callers must check HasValue.
        if (TryGetValue("DynRedFactor", out result))
          return result;
        return new double?();
      }
    }

    public bool? IsHomed
    {
      get
      {
        bool result;
        // IsHomed has three states: true, false, or no value when the lookup fails. A missing
        // value must therefore not be read as false.
        if (TryGetValue("IsHomed", out result))
          return result;
        return new bool?();
      }
    }

    public Quantity ActualPosition
    {
      get
      {
        Quantity result;
        if (TryGetValue("ActualPosition", out result))
          return result;
        return null;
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
  }
}
