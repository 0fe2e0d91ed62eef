/*
 * Wraps a fixed list of parameter descriptions for a job and answers lookups by name, matching
 * names case-insensitively with the invariant culture. The constructor copies the given
 * descriptions and, when they hold a SampleRack of type MachineObjectReference and a SampleIndex
 * of type int, appends an output parameter named endIndex. Every lookup runs CheckParameter first,
 * so a missing name raises PalResourceNotAvailableException instead of returning null, and a typed
 * lookup also needs an exact ValueType match. Sample parameters are built through the inherited
 * CreateParameter.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Scheduler.Implementation;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler.JobExecution
{
  /// <summary>
  /// This class contains a description of a job.
  /// </summary>
  public class JobDescriptionContainer : LocalScriptDescriptionContainer, IParameterDescriptionContainer
  {
    #region constructor
    /// <summary>
    /// Initializes a new <see cref="JobDescriptionContainer"/> instance.
    /// </summary>
    /// <param name="jobParameterDescriptions">The job's parameter descriptions.</param>
    public JobDescriptionContainer( IEnumerable<IParameterDescription> jobParameterDescriptions )
    {
      if (jobParameterDescriptions == null)
        throw new ArgumentNullException( "jobParameterDescriptions" );
      // The list is copied, so later changes to the caller's sequence do not reach this container,
      // and the copy has to exist before the checks below, since they read it.
      this.jobParameterDescriptions = jobParameterDescriptions.ToList();

      try
      {
        // The checks run in order and the first failure skips the rest, so endIndex is appended
        // only when both parameters exist with exactly these value types.
        CheckParameter( "SampleRack", typeof( MachineObjectReference ) );
        CheckParameter( "SampleIndex", typeof( int ) );

        ParameterFactory<int> endIndexParamFactory = new ParameterFactory<int>();
        // endIndex accepts values from 1 to 384.
        endIndexParamFactory.MinValue = 1;
        endIndexParamFactory.MaxValue = 384;  //min 96 well plate, max 4 racks
        endIndexParamFactory.DefaultValue = 1;
        endIndexParamFactory.Attributes = ParameterAttributes.OUT;
        endIndexParamFactory.DisplayName = TerminalResources.ParameterDescription_EndIndex;
        this.jobParameterDescriptions.Add( endIndexParamFactory.Create( "endIndex" ) );
      }
      catch (PalException e)
      {
        // Only a PalException is caught here; the instance is still usable, just without endIndex.
        logger.Debug( "SampleRack or SampleIndex parameter description is not available. {0}", e.Message );
      }
    }
    #endregion

    #region public properties
    /// <summary>
    /// Gets the script's display name.
    /// </summary>
    public string DescriptionName { get; private set; }

    /// <summary>
    /// Returns true if the parameter description exists.
    /// </summary>
    public bool HasParameter( string parameterName )
    {
      // The list is copied on every call, and only the existence of a match counts, not how many
      // descriptions share the name.
      return ParameterDescriptions.ToList().Exists( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameterName ) == 0 );
    }

    /// <summary>
    /// Gets the number of parameters.
    /// </summary>
    public int ParameterCount
    {
      get
      {
        return jobParameterDescriptions.Count();
      }
    }

    /// <summary>
    /// Gets the iterator containing all parameter descriptions.
    /// </summary>
    public IEnumerable<IParameterDescription> ParameterDescriptions
    {
      get { return jobParameterDescriptions; }
    }
    #endregion

    #region public methods
    /// <summary>
    /// Creates a sample parameter for a given description.
    /// </summary>
    public IParameter CreateSampleParameter( IParameterDescription parameterDescription )
    {
      return CreateParameter( parameterDescription );
    }

    /// <summary>
    /// Gets a parameter description.
    /// </summary>
    public IParameterDescription GetParameterDescription( string parameterName )
    {
      CheckParameter( parameterName );
      // CheckParameter has already proven a match exists, so Find does not return null here; if
      // names differ only in case, the first one in list order wins.
      return ParameterDescriptions.ToList().Find( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameterName ) == 0 );
    }

    /// <summary>
    /// Gets a parameter description.
    /// </summary>
    public IParameterDescription<T> GetParameterDescription<T>( string parameterName ) where T : IComparable<T>, IEquatable<T>
    {
      CheckParameter( parameterName, typeof( T ) );
      // The as cast yields null when the matching description does not implement
      // IParameterDescription<T>, even though its ValueType passed the check.
      return ParameterDescriptions.ToList().Find( p => StringComparer.InvariantCultureIgnoreCase.Compare( p.Name, parameterName ) == 0 ) as IParameterDescription<T>;
    }
    #endregion

    #region private methods
    private void CheckParameter( string parameterName )
    {
      if (string.IsNullOrEmpty( parameterName ))
        throw new ArgumentException( "Invalid parameter name specified." );

      if (!HasParameter( parameterName ))
        throw new PalResourceNotAvailableException( parameterName );
    }

    private void CheckParameter( string parameterName, Type type )
    {
      if (string.IsNullOrEmpty( parameterName ))
        throw new ArgumentException( "Invalid parameter name specified." );

      if (!HasParameter( parameterName ))
        throw new PalResourceNotAvailableException( parameterName );

      // ValueType must equal the requested type exactly, and GetParameterDescription repeats the
      // name check before returning the description.
      if (GetParameterDescription( parameterName ).ValueType != type)
        throw new PalInvalidResourceException( "The parameter is not of the specified type" );
    }
    #endregion

    #region private fields
    private static readonly Logger logger = LogManager.GetLogger( typeof( JobDescriptionContainer ).FullName );
    private readonly List<IParameterDescription> jobParameterDescriptions = new List<IParameterDescription>();
    #endregion
  }
}
