/*
 * Describes a module type through tolerance, speed and depth values, each read by key through the
 * inherited TryGetValue and returned as null when that lookup fails. Unlike LcInjector, it
 * implements no interface and exposes no Type or MaxIndex. TypeName reads the Name of the class's
 * own DriverModelObject attribute through reflection.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Entities;
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "LcInjectorTypeDescription")]
  public class LcInjectorType : DirectModule
  {
    /// <summary>
    /// The internal constructor keeps creation inside this assembly.
    /// </summary>
    internal LcInjectorType()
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
        object[] customAttributes = typeof (LcInjectorType).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        return customAttributes[0] as DriverModelObjectAttribute;
      }
    }

    public Quantity ZTolerance
    {
      get
      {
        Quantity result;
        // Quantity is a reference type here, so a failed lookup returns plain null; callers must
        // null-check the result before reading it.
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
  }
}
