/*
 * Gives typed access to a liquid tool that also declares GST gripper and gripper roles; it is
 * mountable, calibratable and composite, on top of MachineObjectData. The internal constructor
 * only forwards an existing data object to the base class. Each property returns a fresh
 * ParameterAccessor for one string key, and changes go through the typed copy from
 * CreateUpdateObject. Its keys match ToolGasGSTGrp's one for one, but it declares IToolLiquid
 * where that type declares IToolGas and IPurgeable.
 */
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region ToolLiquidGSTGrpD8_65 class definition ///////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Tool configured for the dispense of liquids with a D8_65 liner type.
    /// </summary>

    [ModelObject( ModelObjectType.MachineObject, "ToolLiquidGSTGrpD8_65Description" )]
    public class ToolLiquidGSTGrpD8_65 : MachineObjectData, IToolGSTGripper, IToolGripper, IToolLiquid, IToolFluid, ITool, IMountable, ICalibratable, IComposite
    {
        #region Private members

        //////////////////////////////////////
        // private methods

        /// <summary>
        /// Gets the static metadata for <see cref="ToolLiquidGSTGrpD8_65">ToolLiquidGSTGrpD8_65</see>.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Inherited attributes are skipped because inherit is false, so this class must carry
            // its own ModelObject attribute; otherwise [0] throws. The type-filtered lookup means
            // the as-cast never yields null.
            get { return (typeof( ToolLiquidGSTGrpD8_65 ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0] as ModelObjectAttribute); }
        }

        #endregion

        #region Public members
                
        /// <summary>The .NET name of this <see cref="IMachineObjectData">ITool object's</see> type.</summary>
        public const string TypeName = "ToolLiquidGSTGrpD8_65Description";

        /////////////////////////////////////
        // public methods

        /// <summary>
        /// Internal constructor called for new data objects, or data objects loaded from 
        /// persistent storage.
        /// </summary>
        /// <param name="dataObject">The parameterized data object.</param>
        internal ToolLiquidGSTGrpD8_65( MachineObjectData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Create a ToolLiquidGSTGrpD8_65 object that can be modified and stored back to the model
        /// by the Update() method.
        /// </summary>
        /// <returns>Modifiable version of this model object</returns>
        public new ToolLiquidGSTGrpD8_65 CreateUpdateObject()
        {
            // The new modifier hides the base method, so this typed version applies only when
            // called through a ToolLiquidGSTGrpD8_65 reference. ToModelObject wraps the base copy.
            return PalPlusObjectsExtensions.ToModelObject<ToolLiquidGSTGrpD8_65>( base.CreateUpdateObject() );
        }

        /////////////////////////////////////////
        // public Parameter Accessors

        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // Reading this creates a new accessor each time, bound to this instance and to the
            // literal key, which is the only name passed on.
            get { return new ParameterAccessor<Vector>( this, "CalibrationLeftHead" ); }
        }

        public ParameterAccessor<Vector> CalibrationRightHead
        {
            get { return new ParameterAccessor<Vector>( this, "CalibrationRightHead" ); }
        }

        /// <summary>
        /// The two reference ids are independent ints, named to pair with the left and right
        /// calibration vectors; nothing here enforces that pairing.
        /// </summary>
        public ParameterAccessor<int> ReferencePointIdLeftHead
        {
            get { return new ParameterAccessor<int>( this, "ReferencePointIdLeftHead" ); }
        }

        public ParameterAccessor<int> ReferencePointIdRightHead
        {
            get { return new ParameterAccessor<int>( this, "ReferencePointIdRightHead" ); }
        }

        public ParameterAccessor<string> Location
        {
            get { return new ParameterAccessor<string>( this, "Location" ); }
        }

        public ParameterAccessor<string> DisplayLocation
        {
            get { return new ParameterAccessor<string>( this, "DisplayLocation" ); }
        }

        public ParameterAccessor<double> Length
        {
            get { return new ParameterAccessor<double>( this, "Length" ); }
        }

        public ParameterAccessor<double> MountingPlateThickness
        {
            get { return new ParameterAccessor<double>( this, "MountingPlateThickness" ); }
        }

        /// <summary>
        /// ToolMapId and CouplingCount are present because this is a mountable tool;
        /// AdapterLiquidD8_65, which shares the D8_65 name but not IMountable, lacks them.
        /// </summary>
        public ParameterAccessor<int> ToolMapId
        {
            get { return new ParameterAccessor<int>( this, "ToolMapId" ); }
        }

        public ParameterAccessor<int> CouplingCount
        {
            get { return new ParameterAccessor<int>( this, "CouplingCount" ); }
        }

        public ParameterAccessor<double> Volume
        {
            get { return new ParameterAccessor<double>( this, "Volume" ); }
        }

        public ParameterAccessor<string> Gauge
        {
            get { return new ParameterAccessor<string>( this, "Gauge" ); }
        }

        public ParameterAccessor<double> NeedleLength
        {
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
        /// The id is an int rather than a MachineObjectReference like SyringeType below.
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType
        {
            get { return new ParameterAccessor<int>( this, "NeedleGuideType" ); }
        }

        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            get { return new ParameterAccessor<MachineObjectReference>( this, "SyringeType" ); }
        }

        public ParameterAccessor<double> InstrumentLength
        {
            get { return new ParameterAccessor<double>( this, "InstrumentLength" ); }
        }

        /// <summary>
        /// The release keys, ReleaseBurstForce, ReleaseBurstDuration and ReleaseForce, are doubles
        /// that only the two GST gripper tools in this document carry; the GLS gripper tool has
        /// ControlSignal instead, and the plain liquid tools have neither.
        /// </summary>
        public ParameterAccessor<double> ReleaseBurstForce
        {
            get { return new ParameterAccessor<double>( this, "ReleaseBurstForce" ); }
        }

        public ParameterAccessor<double> ReleaseBurstDuration
        {
            get { return new ParameterAccessor<double>( this, "ReleaseBurstDuration" ); }
        }

        public ParameterAccessor<double> ReleaseForce
        {
            get { return new ParameterAccessor<double>( this, "ReleaseForce" ); }
        }

        /// <summary>
        /// Status is an int that this class neither limits nor interprets; the gas GST tool and the
        /// GLS gripper tool carry the same key.
        /// </summary>
        public ParameterAccessor<int> Status
        {
            get { return new ParameterAccessor<int>( this, "Status" ); }
        }
        #endregion
    }

    #endregion ToolLiquidGSTGrpD8_65 class definition ///////////////////////////////////////////////////////////////////////////////
}
