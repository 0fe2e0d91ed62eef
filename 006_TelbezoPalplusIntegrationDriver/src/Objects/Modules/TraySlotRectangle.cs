/*
 * Registers a module type that adds no properties beyond what DirectModule provides. Its static
 * TypeName reads the Name of the DriverModelObject attribute declared on this class through
 * reflection on each access.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "TraySlotRectangleDescription")]
  public class TraySlotRectangle : DirectModule
  {
    internal TraySlotRectangle()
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
        object[] customAttributes = typeof (TraySlotRectangle).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
      }
    }
  }
}
