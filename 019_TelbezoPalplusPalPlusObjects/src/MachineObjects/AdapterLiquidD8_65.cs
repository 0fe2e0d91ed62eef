using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region AdapterLiquidD8_65 class definition ///////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Tool configured for the dispense of liquids with a D8_65 liner type.
    /// </summary>

    [ModelObject( ModelObjectType.MachineObject, "AdapterLiquidD8_65Description" )]
    public class AdapterLiquidD8_65 : MachineObjectData, ICopyable, ICreatable, IUnique, IToolLiquid, IToolFluid, ITool, IComposite
    {
        #region Private members

        //////////////////////////////////////
        // private methods

        /// <summary>
        /// Gets the static metadata for <see cref="AdapterLiquidD8_65">AdapterLiquidD8_65</see>.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Indexing [0] relies on the ModelObject attribute declared on this class.
            get { return (typeof( AdapterLiquidD8_65 ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0] as ModelObjectAttribute); }
        }

        #endregion

        #region Public members
                
        /// <summary>The .NET name of this <see cref="IMachineObjectData">ITool object's</see> type.</summary>
        public const string TypeName = "AdapterLiquidD8_65Description";

        /////////////////////////////////////
        // public methods

        /// <summary>
        /// Internal constructor called for new data objects, or data objects loaded from 
        /// persistent storage.
        /// </summary>
        /// <param name="dataObject">The parameterized data object.</param>
        internal AdapterLiquidD8_65( MachineObjectData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Create a AdapterLiquidD8_65 object that can be modified and stored back to the model
        /// by the Update() method.
        /// </summary>
        /// <returns>Modifiable version of this model object</returns>
        public new AdapterLiquidD8_65 CreateUpdateObject()
        {
            // Returns a modifiable copy typed as AdapterLiquidD8_65; edits are kept only after
            // Update().
            return PalPlusObjectsExtensions.ToModelObject<AdapterLiquidD8_65>( base.CreateUpdateObject() );
        }

        /////////////////////////////////////////
        // public Parameter Accessors

        public ParameterAccessor<string> Location
        {
            // The adapter has no calibration, reference point, tool map or coupling parameters,
            // unlike the mountable tools; it exposes only the ones listed here.
            get { return new ParameterAccessor<string>( this, "Location" ); }
        }

        public ParameterAccessor<string> DisplayLocation
        {
            get { return new ParameterAccessor<string>( this, "DisplayLocation" ); }
        }

        public ParameterAccessor<double> Length
        {
            // Length and MountingPlateThickness are separate values; this class does not combine
            // them.
            get { return new ParameterAccessor<double>( this, "Length" ); }
        }

        public ParameterAccessor<double> MountingPlateThickness
        {
            get { return new ParameterAccessor<double>( this, "MountingPlateThickness" ); }
        }

        public ParameterAccessor<double> Volume
        {
            // Stored double with no range check at this level.
            get { return new ParameterAccessor<double>( this, "Volume" ); }
        }

        public ParameterAccessor<string> Gauge
        {
            // Gauge is kept as a string, so no numeric comparison or validation happens here.
            get { return new ParameterAccessor<string>( this, "Gauge" ); }
        }

        public ParameterAccessor<double> NeedleLength
        {
            // NeedleLength, ScaleLength and InstrumentLength are separate parameters; none is
            // derived from the others here.
            get { return new ParameterAccessor<double>( this, "NeedleLength" ); }
        }

        public ParameterAccessor<double> ScaleLength
        {
            get { return new ParameterAccessor<double>( this, "ScaleLength" ); }
        }

        public ParameterAccessor<string> PointStyle
        {
            get { return new ParameterAccessor<string>( this, "PointStyle" ); }
        }

        /// <summary>
        /// NeedleGuideType.Id that could be a reference to a NeedleGuideType of this Adapter.
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType
        {
            // Compared by value with NeedleGuideTypeGLSGripper.Id; no reference check ties them
            // together.
            get { return new ParameterAccessor<int>( this, "NeedleGuideType" ); }
        }

        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            // Reference to a syringe type object rather than an id.
            get { return new ParameterAccessor<MachineObjectReference>( this, "SyringeType" ); }
        }


        /// <summary>
        /// Whole instrument length that is needed for gravimetric check
        /// </summary>
        public ParameterAccessor<double> InstrumentLength
        {
            get { return new ParameterAccessor<double>( this, "InstrumentLength" ); }
        }
        #endregion
    }

    #endregion AdapterLiquidD8_65 class definition ///////////////////////////////////////////////////////////////////////////////
}
