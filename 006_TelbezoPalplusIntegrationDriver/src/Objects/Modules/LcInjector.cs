/*
 * Wraps a module of this kind as typed read-only values fetched through the inherited TryGetValue,
 * with null or an empty nullable standing for a failed lookup. TypeName comes from the
 * DriverModelObject attribute on the class and is read through reflection each time.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
  using Telbezo.Palplus.Integration.Driver.Entities;
  using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
  using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

  [DriverModelObject(DriverModelObjectType.ModuleType, "LcInjectorDescription")]
  public class LcInjector : DirectModule, IConstForceInjector
  {
    internal LcInjector()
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
        object[] customAttributes = typeof (LcInjector).GetCustomAttributes(typeof (DriverModelObjectAttribute), false);
        // Index 0 throws IndexOutOfRangeException if the class loses its DriverModelObject
        // attribute, because the array would then be empty.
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

    public string Type
    {
      get
      {
        string result;
        // The key strings are literals independent of the property names. Renaming a property
        // keeps its lookup, while editing a string changes which stored value is read.
        if (TryGetValue("Type", out result))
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
