using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region GLSLinexCDCS class definition ///////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// GLSLinexCDCS
    /// </summary>

    [ModelObject( ModelObjectType.MachineObject, "GLSLinexCDCSDescription" )]
    public class GLSLinexCDCS : MachineObjectData, ICopyable, ICreatable, ITeachTarget, ITeachable, IObstacle, IVolatileObjectFactory, IObjectContainer, IMoveTarget
    {
        #region Private members

        //////////////////////////////////////
        // private methods

        /// <summary>
        /// Gets the static metadata for <see cref="GLSLinexCDCS">GLSLinexCDCS</see>.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Throws if the ModelObject attribute is removed from this class.
            get { return (typeof( GLSLinexCDCS ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0] as ModelObjectAttribute); }
        }

        #endregion

        #region Public members
                
        /// <summary>The .NET name of this <see cref="IMachineObjectData">ITool object's</see> type.</summary>
        public const string TypeName = "GLSLinexCDCSDescription";

        /////////////////////////////////////
        // public methods

        /// <summary>
        /// Internal constructor called for new data objects, or data objects loaded from 
        /// persistent storage.
        /// </summary>
        /// <param name="dataObject">The parameterized data object.</param>
        internal GLSLinexCDCS( MachineObjectData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Create a GLSLinexCDCS object that can be modified and stored back to the model
        /// by the Update() method.
        /// </summary>
        /// <returns>Modifiable version of this model object</returns>
        public new GLSLinexCDCS CreateUpdateObject()
        {
            // Typed modifiable copy; the base method is hidden, not overridden.
            return PalPlusObjectsExtensions.ToModelObject<GLSLinexCDCS>( base.CreateUpdateObject() );
        }

        /////////////////////////////////////////
        // public Parameter Accessors

        public ParameterAccessor<MachineObjectReference> LinerType
        {
            // Liner type for this station, stored separately from the injector's LinerType.
            get { return new ParameterAccessor<MachineObjectReference>( this, "LinerType" ); }
        }

        public ParameterAccessor<MachineObjectReference> DecapSeqSignal
        {
            // Decap and cap sequences use two separate signal references, so each must be
            // configured on its own.
            get { return new ParameterAccessor<MachineObjectReference>( this, "DecapSeqSignal" ); }
        }

        /// <summary>
        /// The digital output to start cap sequence.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> CapSeqSignal
        {
            // Independent of DecapSeqSignal; setting one leaves the other unchanged.
            get { return new ParameterAccessor<MachineObjectReference>( this, "CapSeqSignal" ); }
        }

        /// <summary>
        /// The digital output to proceed with the next sample or liner.
        /// </summary>
		public ParameterAccessor<MachineObjectReference> ReadySignal
        {
            // ReadySignal is a reference to a signal object, while Ready below is a stored bool;
            // they are separate parameters and neither updates the other here.
            get { return new ParameterAccessor<MachineObjectReference>( this, "ReadySignal" ); }
        }

        public ParameterAccessor<bool> Ready
        {
            // Stored bool; writing it through this accessor does not drive ReadySignal.
            get { return new ParameterAccessor<bool>( this, "Ready" ); }
        }

        /// <summary>
        /// Acquires the enumeration value for the number of indexes both injector type.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            // Shares its key name with GLSLinexInjector.MaxIndex, but the value belongs to this
            // object.
            get { return new ParameterAccessor<int>( this, "MaxIndex" ); }
        }

        #endregion
    }

    #endregion GLSLinexCDCS class definition ///////////////////////////////////////////////////////////////////////////////
}
