/*
 * Gives typed access to the stored parameters of one liquid tool built on MachineObjectData, and
 * declares it a liquid, fluid, mountable, calibratable and composite tool. The internal
 * constructor passes an existing data object to the base class. Each property then returns a fresh
 * ParameterAccessor keyed by a string literal, and changes go through the typed copy from
 * CreateUpdateObject. Its keys and interfaces match ToolLiquidD8_65 one for one, so the two types
 * differ only in class name and description name.
 */
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region ToolLiquidD7_65 class definition ///////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Tool configured for the dispense of liquids with a D7_65 liner type.
    /// </summary>

    [ModelObject( ModelObjectType.MachineObject, "ToolLiquidD7_65Description" )]
    public class ToolLiquidD7_65 : MachineObjectData, IToolLiquid, IToolFluid, ITool, IMountable, ICalibratable, IComposite
    {
        #region Private members

        //////////////////////////////////////
        // private methods

        /// <summary>
        /// Gets the static metadata for <see cref="ToolLiquidD7_65">ToolLiquidD7_65</see>.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // With inherit set to false, a base class attribute does not count. The [0] index
            // throws if the ModelObject attribute is missing, and the cast cannot yield null
            // because the lookup is by that attribute type.
            get { return (typeof( ToolLiquidD7_65 ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0] as ModelObjectAttribute); }
        }

        #endregion

        #region Public members
                
        /// <summary>The .NET name of this <see cref="IMachineObjectData">ITool object's</see> type.</summary>
        public const string TypeName = "ToolLiquidD7_65Description";

        /////////////////////////////////////
        // public methods

        /// <summary>
        /// Internal constructor called for new data objects, or data objects loaded from 
        /// persistent storage.
        /// </summary>
        /// <param name="dataObject">The parameterized data object.</param>
        internal ToolLiquidD7_65( MachineObjectData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Create a ToolLiquidD7_65 object that can be modified and stored back to the model
        /// by the Update() method.
        /// </summary>
        /// <returns>Modifiable version of this model object</returns>
        public new ToolLiquidD7_65 CreateUpdateObject()
        {
            // The new modifier means this typed version runs only when called through a
            // ToolLiquidD7_65 reference. ToModelObject converts the base copy into this type.
            return PalPlusObjectsExtensions.ToModelObject<ToolLiquidD7_65>( base.CreateUpdateObject() );
        }

        /////////////////////////////////////////
        // public Parameter Accessors

        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // A fresh accessor is created on every read. The literal, not the property name, is
            // what reaches the accessor, so it must stay spelled as the stored parameter.
            get { return new ParameterAccessor<Vector>( this, "CalibrationLeftHead" ); }
        }

        public ParameterAccessor<Vector> CalibrationRightHead
        {
            get { return new ParameterAccessor<Vector>( this, "CalibrationRightHead" ); }
        }

        /// <summary>
        /// The left and right reference ids are separate ints, and nothing here checks them against
        /// the calibration vectors above.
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
        /// ToolMapId and CouplingCount are missing from AdapterLiquidD8_65, the one liquid type in
        /// this document without IMountable.
        /// </summary>
        public ParameterAccessor<int> ToolMapId
        {
            get { return new ParameterAccessor<int>( this, "ToolMapId" ); }
        }

        public ParameterAccessor<int> CouplingCount
        {
            get { return new ParameterAccessor<int>( this, "CouplingCount" ); }
        }

        /// <summary>
        /// Volume through PointStyle are the syringe and needle keys shared, with the same
        /// spelling, by every tool and adapter class in this document.
        /// </summary>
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
        /// The link to a needle guide type is held as a number, while SyringeType below uses a
        /// MachineObjectReference.
        /// </summary>
        public ParameterAccessor<int> NeedleGuideType
        {
            get { return new ParameterAccessor<int>( this, "NeedleGuideType" ); }
        }

        public ParameterAccessor<MachineObjectReference> SyringeType
        {
            get { return new ParameterAccessor<MachineObjectReference>( this, "SyringeType" ); }
        }

        /// <summary>
        /// This is the last key in the set; this class has none of the gripper keys, such as
        /// ControlSignal, Status or the release forces.
        /// </summary>
        public ParameterAccessor<double> InstrumentLength
        {
            get { return new ParameterAccessor<double>( this, "InstrumentLength" ); }
        }
        #endregion
    }

    #endregion ToolLiquidD7_65 class definition ///////////////////////////////////////////////////////////////////////////////
}
