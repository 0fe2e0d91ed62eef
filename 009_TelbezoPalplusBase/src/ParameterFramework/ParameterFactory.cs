using System;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
  /// <summary> 
  /// Defines a parameter factory to create new parameter descriptions for a specific type. 
  /// </summary>
  /// <typeparam name="T">Type that defines the parameter.</typeparam>
  public class ParameterFactory<T> : AbstractParameterFactory<T> where T : IComparable<T>, IEquatable<T>
  {
    /// <summary>
    /// Initializes an <c>IParameterDescription</c> from the sate of this instance.
    /// </summary>
    /// <returns>The newly created <c>IParameterDescription</c></returns>
    public override IParameterDescription<T> Create()
    {
      // The exception type is InvalidOperationException because Name is state of this factory, not
      // an argument.
      if (string.IsNullOrEmpty(Name))
      {
        throw new InvalidOperationException("Name property not specified");
      }

      // An empty or null DisplayName falls back to Name, so Name "Speed" with DisplayName "" gives
      // the display name "Speed".
      return CreateInternal(Name, Direction, string.IsNullOrEmpty(DisplayName)?Name:DisplayName, AccessLevel, Visibility, MinValue, MaxValue, DefaultValue, IncrementValue, Attributes, Unit, Enumeration, HasBounds, HasDefault);
    }

    /// <summary>
    /// Initializes an <c>IParameterDescription</c> from the sate of this instance, but with the passed name.
    /// </summary>
    /// <param name="name">Name that is passed as parameter name</param>
    /// <returns>The newly created <c>IParameterDescription</c></returns>
    public IParameterDescription<T> Create(string name)
    {
      // Only the passed name is checked, so the Name property may stay unset when this overload is
      // used.
      if (string.IsNullOrEmpty(name))
      {
        throw new InvalidOperationException("Name property not specified");
      }
      
      // A DisplayName set on the factory still wins, so descriptions made with different names
      // share one display label.
      return CreateInternal(name, Direction, string.IsNullOrEmpty(DisplayName) ? name : DisplayName, AccessLevel, Visibility, MinValue, MaxValue, DefaultValue, IncrementValue, Attributes, Unit, Enumeration, HasBounds, HasDefault);
    }

    /// <summary>
    /// Initializes an <c>IParameterDescription</c> from the sate of this instance, but with the passed name.
    /// </summary>
    /// <param name="name">Name that is passed as parameter name</param>
    /// <param name="displayName">Text which is used as display name for the parameter</param>
    /// <returns>The newly created <c>IParameterDescription</c></returns>
    public IParameterDescription<T> Create(string name, string displayName)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new InvalidOperationException("Name property not specified");
      }

      // An empty displayName falls back to name, not to the DisplayName property.
      return CreateInternal(name, Direction, string.IsNullOrEmpty(displayName) ? name : displayName, AccessLevel, Visibility, MinValue, MaxValue, DefaultValue, IncrementValue, Attributes, Unit, Enumeration, HasBounds, HasDefault);
    }

    /// <summary>
    /// Initializes an <c>IParameterDescription</c> from the sate of this instance, but with the passed name.
    /// </summary>
    /// <param name="name">Name that is passed as parameter name</param>
    /// <param name="displayName">Text which is used as display name for the parameter</param>
    /// <param name="attributes">Name that is passed as parameter attribute</param>
    /// <returns>The newly created <c>IParameterDescription</c></returns>
    public IParameterDescription<T> Create(string name, string displayName, ParameterAttributes attributes)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new InvalidOperationException("Name property not specified");
      }

      // The passed attributes replace Attributes for this call only and leave the factory
      // unchanged.
      return CreateInternal(name, Direction, string.IsNullOrEmpty(displayName) ? name : displayName, AccessLevel, Visibility, MinValue, MaxValue, DefaultValue, IncrementValue, attributes, Unit, Enumeration, HasBounds, HasDefault);
    }

    /// <summary>
    /// Creates an paramter description with the passed, and some default, values.
    /// </summary>
    /// <param name="name">Name of the parameter.</param>
    /// <param name="direction">Parameter direction.</param>
    /// <param name="displayName">Display name of the parameter.</param>
    /// <param name="accessLevel">Access level for parameter values.</param>
    /// <param name="visibility">Visibility level for the parameter.</param>
    /// <param name="minValue">Minimum parameter value.</param>
    /// <param name="maxValue">Maximum parameter value.</param>
    /// <param name="defaultValue">Default parameter value.</param>
    /// <param name="incrementValue">Parameter increment value.</param>
    /// <param name="attributes">Attributes of the parameter.</param>
    /// <param name="unit">Unit of the parameter value.</param>
    /// <param name="enumeration">Enumeration which defines all parameter values.</param>
    /// <param name="hasBounds">Tells wheter or not the paramter has bounds.</param>
    /// <param name="hasDefault">Tells wheter or not the parameter has a default value.</param>
    /// <returns>The created parameter.</returns>
    private static IParameterDescription<T> CreateInternal(string name, ParameterDirection direction, string displayName, AccessLevels accessLevel, VisibilityLevels visibility, T minValue, T maxValue, T defaultValue, T incrementValue, ParameterAttributes attributes, Unit unit, Enumeration<T> enumeration, bool hasBounds, bool hasDefault)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException("name");
      }

      // Every Create overload passes the Unit property, so a factory whose Unit was never set
      // always throws here, even for text or flag parameters.
      if (unit == null)
      {
        throw new ArgumentNullException("unit");
      }

      Type type = typeof (T);

      // The generic constraint cannot limit T to a fixed set, so the check happens at run time. A
      // type such as long meets IComparable and IEquatable, but it fails only here, when Create is
      // called, not when the factory is built.
      if ((type != typeof (double)) && (type != typeof (int)) && (type != typeof (float)) &&
          (type != typeof (string)) && (type != typeof (bool)) && (type != typeof(MachineObjectReference)) && (type != typeof(Vector)) &&
          (type != typeof(Cuboid)) && (type != typeof(DateTime)))
      {
        throw new ArgumentException("The parameter type " + type + " is currently not supported.");
      }

      // Values pass through as they are, and no check is made here that minValue <= defaultValue
      // <= maxValue.
      return new ParameterDescription<T>(name, direction, displayName, accessLevel, visibility, minValue, maxValue, defaultValue, incrementValue, attributes, unit, enumeration, hasBounds, hasDefault);
    }
  }
}
