/*
 * Exposes a module implementing IWaste through the keyed values it shares with WashVial and
 * Reservoir, except VialType, plus Height, Diameter and an IsDetectable flag. Every getter passes
 * a literal key to the inherited TryGetValue and returns null or an empty nullable when that call
 * reports failure. TypeName reads the Name of the DriverModelObject attribute declared on this
 * class by reflection on each access.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Entities;
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "WasteVialDescription")]
  public class WasteVial : DirectModule, IWaste
  {
    internal WasteVial()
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
        object[] customAttributes = typeof (WasteVial).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
      }
    }

    public int? MaxIndex
    {
      get
      {
        int result;
        // A failed MaxIndex lookup returns an int? without a value, so callers must check HasValue
        // rather than treat it as 0.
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

    public Quantity Height
    {
      get
      {
        Quantity result;
        // Height and Diameter are returned as the stored Quantity objects, with no check that they
        // are positive or consistent with Volume.
        if (TryGetValue("Height", out result))
          return result;
        return null;
      }
    }

    public Quantity Diameter
    {
      get
      {
        Quantity result;
        if (TryGetValue("Diameter", out result))
          return result;
        return null;
      }
    }

    public bool? IsDetectable
    {
      get
      {
        bool result;
        // IsDetectable has three states: a failed lookup yields a bool? with no value, which
        // callers should not read as false.
        if (TryGetValue("IsDetectable", out result))
          return result;
        return new bool?();
      }
    }
  }
}
