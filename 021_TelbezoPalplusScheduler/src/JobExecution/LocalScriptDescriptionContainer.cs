/*
 * Gives derived description containers CreateParameter, which turns a parameter description into a
 * parameter holding a starting value; the constructor is internal, so only types in the same
 * assembly can derive from this class.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
  /// <summary>
  /// This class contains a description of a script used by the scheduler.
  /// </summary>
  public class LocalScriptDescriptionContainer
  {
    #region private fields
    private static readonly Logger logger = LogManager.GetLogger( typeof( MethodDescription ).FullName );
    #endregion

    internal LocalScriptDescriptionContainer() { }
    
    #region private methods
    /// <summary>
    /// The first matching rule wins: a declared default, then a null reference for
    /// MachineObjectReference, then the lower bound or zero for double and int, and null for any
    /// other type. For example, an int description bounded 1 to 384 with no default starts at 1,
    /// and an unbounded one starts at 0.
    /// </summary>
    internal IParameter CreateParameter( IParameterDescription parameterDescription )
    {
      if (parameterDescription.HasDefault)
      {
        return parameterDescription.CreateParameterFromObject( parameterDescription.DefaultValue );
      }

      if (parameterDescription.ValueType == typeof( MachineObjectReference ))
      {
        return parameterDescription.CreateParameterFromObject( null );
      }

      if (parameterDescription.ValueType == typeof( double ))
      {
        if (parameterDescription.HasBounds)
          return parameterDescription.CreateParameterFromObject( parameterDescription.MinValue );
        return parameterDescription.CreateParameterFromObject( 0.0 );
      }

      if (parameterDescription.ValueType == typeof( int ))
      {
        if (parameterDescription.HasBounds)
          return parameterDescription.CreateParameterFromObject( parameterDescription.MinValue );
        return parameterDescription.CreateParameterFromObject( 0 );
      }

      return parameterDescription.CreateParameterFromObject( null );
    }
    #endregion
  }
}
