/*
 * Exposes a module implementing IWashSource through the same keyed values as Reservoir: index,
 * volume, depths, speeds, ZTolerance and a VialType reference. Each getter passes a literal key to
 * the inherited TryGetValue and returns null, or an empty int? for MaxIndex, when that call
 * reports failure.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Entities;
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "WashVialDescription")]
  public class WashVial : DirectModule, IWashSource
  {
    /// <summary>
    /// Internal, so only code in this assembly can create instances; the class stores nothing
    /// itself.
    /// </summary>
    internal WashVial()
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
        object[] customAttributes = typeof (WashVial).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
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

    public Quantity Volume
    {
      get
      {
        Quantity result;
        // Volume is returned as whatever Quantity the base holds; no unit conversion or range
        // check happens here.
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
        IModuleReference result;
        // VialType comes back as the stored IModuleReference without being resolved, and a failed
        // lookup gives null.
        if (TryGetValue("VialType", out result))
          return result;
        return null;
      }
    }
  }
}
