using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region GLSLinexinjector class definition ///////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// GLSLinexinjector
    /// </summary>

    [ModelObject( ModelObjectType.MachineObject, "GLSLinexInjectorDescription" )]
    public class GLSLinexInjector : MachineObjectData, ICopyable, ICreatable, IObstacle, ILinerInjector, IInjector, IPenetratable, IVolatileObjectFactory, IObjectContainer, IMoveTarget, ITeachTarget, ITeachable, IMinPenetrationDepthTarget
    {
        #region Private members

        //////////////////////////////////////
        // private methods

        /// <summary>
        /// Gets the static metadata for <see cref="GLSLinexInjector">GLSLinexInjector</see>.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Indexing [0] assumes the ModelObject attribute on this class stays in place.
            get { return (typeof( GLSLinexInjector ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0] as ModelObjectAttribute); }
        }

        #endregion

        #region Public members
                
        /// <summary>The .NET name of this <see cref="IMachineObjectData">ITool object's</see> type.</summary>
        public const string TypeName = "GLSLinexInjectorDescription";

        /////////////////////////////////////
        // public methods

        /// <summary>
        /// Internal constructor called for new data objects, or data objects loaded from 
        /// persistent storage.
        /// </summary>
        /// <param name="dataObject">The parameterized data object.</param>
        internal GLSLinexInjector( MachineObjectData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Create a GLSLinexInjector object that can be modified and stored back to the model
        /// by the Update() method.
        /// </summary>
        /// <returns>Modifiable version of this model object</returns>
        public new GLSLinexInjector CreateUpdateObject()
        {
            // Typed wrapper over the base copy; changes reach the model only through Update() on
            // the returned object.
            return PalPlusObjectsExtensions.ToModelObject<GLSLinexInjector>( base.CreateUpdateObject() );
        }

        /////////////////////////////////////////
        // public Parameter Accessors

        /// <summary>
        /// Position tolerance.
        /// </summary>
        public ParameterAccessor<double> PositionTolerance
        {
            // Each access returns a new accessor, so caching one is equivalent to reading the
            // property again.
            get { return new ParameterAccessor<double>(this, "PositionTolerance"); }
        }

        /// <summary>
        /// Minimum needle penetration depth
        /// </summary>
        public ParameterAccessor<double> MinNdlPenetrDepth
        {
            // The key spelling "MinNdlPenetrDepth" must stay as stored in the model, even though
            // it is abbreviated.
            get { return new ParameterAccessor<double>(this, "MinNdlPenetrDepth"); }
        }


        #region  ILinerInjector impl.

        /// <summary>Acquires the enumeration value for the number of locations.</summary>
        public ParameterAccessor<int> MaxIndex
        {
            // Number of locations as an int; this accessor does not keep it consistent with any
            // other count.
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }


        /// <summary>
        /// Liner type
        /// </summary>
        public ParameterAccessor<MachineObjectReference> LinerType
        {
            // Reference to the liner type object; the decapper station holds its own LinerType
            // parameter, and nothing here keeps the two equal.
            get { return new ParameterAccessor<MachineObjectReference>(this, "LinerType"); }
        }

        /// <summary>
		/// The digital output that signals that the liner is released or not.
		/// </summary>
        public ParameterAccessor<MachineObjectReference> ControlSignal
        {
            get { return new ParameterAccessor<MachineObjectReference>( this, "ControlSignal" ); }
        }

        /// <summary>
        /// Offset for linear injection.
        /// </summary>
        public ParameterAccessor<double> LinerOffset
		{
			// A single double under "LinerOffset", independent of PositionTolerance.
			get { return new ParameterAccessor<double>( this, "LinerOffset" ); }
		}

        /// <summary>
        /// Use safety distance during injection
        /// </summary>
		public ParameterAccessor<bool> UseSafetyDistance
		{
			// Boolean flag read as stored; no default is applied here.
			get { return new ParameterAccessor<bool>( this, "UseSafetyDistance" ); }
		}

        #endregion

        #endregion
    }

    #endregion GLSLinexinjector class definition ///////////////////////////////////////////////////////////////////////////////
}
