/*
 * Exposes a module implementing IVial through volume, depth, speed, tolerance and index values
 * plus a VialType reference, each looked up by a literal key through the inherited TryGetValue.
 * Any failed lookup returns null, or an empty int? for MaxIndex. TypeName reads the Name of the
 * DriverModelObject attribute placed on this class.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Entities;
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "ReservoirDescription")]
  public class Reservoir : DirectModule, IVial
  {
    internal Reservoir()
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
        object[] customAttributes = typeof (Reservoir).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
      }
    }

    public int? MaxIndex
    {
      get
      {
        int result;
        // WashVial uses the same key set, but each class carries its own literal strings, so
        // changing a key here affects only Reservoir.
        if (TryGetValue("MaxIndex", out result))
          return result;
        return new int?();
      }
    }

    public Quantity Volume
    {
      get
      {
        Quantity result;
        if (TryGetValue("Volume", out result))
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

    public IModuleReference VialType
    {
      get
      {
        // VialType is returned as the stored IModuleReference; this getter does not resolve it any
        // further, and a failed lookup gives null.
        IModuleReference result;
        if (TryGetValue("VialType", out result))
          return result;
        return null;
      }
    }
  }
}
