/*
 * Exposes a module implementing TrayContainer through a SlotCount and three slot configuration
 * strings, each read by a literal key through the inherited TryGetValue. Failed lookups give null
 * or an empty int?. TypeName comes from this class's DriverModelObject attribute through
 * reflection.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "TrayHolderRectangleDescription")]
  public class TrayHolderRectangle : DirectModule, TrayContainer
  {
    internal TrayHolderRectangle()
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
        object[] customAttributes = typeof (TrayHolderRectangle).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
      }
    }

    public int? SlotCount
    {
      get
      {
        int result;
        if (TryGetValue("SlotCount", out result))
          return result;
        // An empty int? here means the lookup failed, not that the holder has zero slots.
        return new int?();
      }
    }

    public string Slot1Config
    {
      get
      {
        string result;
        // The slot configurations are fixed getters for slots 1 to 3 and do not depend on
        // SlotCount, so a SlotCount above 3 has no matching getter.
        if (TryGetValue("Slot1Config", out result))
          return result;
        return null;
      }
    }

    public string Slot2Config
    {
      get
      {
        string result;
        if (TryGetValue("Slot2Config", out result))
          return result;
        return null;
      }
    }

    public string Slot3Config
    {
      get
      {
        string result;
        if (TryGetValue("Slot3Config", out result))
          return result;
        return null;
      }
    }
  }
}
