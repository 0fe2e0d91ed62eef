/*
 * Exposes a module implementing TrayContainer through a SlotCount and a single slot configuration
 * string. Both are read by key through the inherited TryGetValue and come back as null, or an
 * empty int?, when the lookup fails.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "TrayCoolerRectangleDescription")]
  public class TrayCoolerRectangle : DirectModule, TrayContainer
  {
    internal TrayCoolerRectangle()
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
        object[] customAttributes = typeof (TrayCoolerRectangle).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
      }
    }

    public int? SlotCount
    {
      get
      {
        int result;
        // SlotCount is not checked against the configuration getters; only Slot1Config exists
        // here, whatever the count.
        if (TryGetValue("SlotCount", out result))
          return result;
        return new int?();
      }
    }

    public string Slot1Config
    {
      get
      {
        string result;
        if (TryGetValue("Slot1Config", out result))
          return result;
        return null;
      }
    }
  }
}
