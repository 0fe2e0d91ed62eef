/*
 * Exposes a liquid tool that also declares GLS gripper and gripper roles, as typed accessors over
 * MachineObjectData; it is also mountable, calibratable and composite. The internal constructor
 * forwards an existing data object to the base class. Every property builds a ParameterAccessor
 * for one string key when read, and edits go through the typed copy from CreateUpdateObject. Its
 * keys are those of the plain liquid tools plus ControlSignal and Status, and it lacks the release
 * force keys of the GST gripper tools.
 */
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region ToolLiquidGLSGrpD7_85 class definition ///////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Tool configured for the dispense of liquids with a D7_85 liner type, slowly with GLS grippers.
    /// </summary>

    [ModelObject( ModelObjectType.MachineObject, "ToolLiquidGLSGrpD7_85Description" )]
    public class ToolLiquidGLSGrpD7_85 : MachineObjectData, IToolGLSGripper, IToolGripper, IToolLiquid, IToolFluid, ITool, IMountable, ICalibratable, IComposite
    {
        #region Private members

        //////////////////////////////////////
        // private methods

        /// <summary>
        /// Gets the static metadata for <see cref="ToolLiquidGLSGrpD7_85">ToolLiquidGLSGrpD7_85</see>.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Only an attribute declared on this class itself is returned (inherit is false). [0]
            // throws if the ModelObject attribute is absent, and the as-cast cannot return null
            // after the type-filtered lookup.
            get { return (typeof( ToolLiquidGLSGrpD7_85 ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0] as ModelObjectAttribute); }
        }

        #endregion

        #region Public members
                
        /// <summary>The .NET name of this <see cref="IMachineObjectData">ITool object's</see> type.</summary>
        public const string TypeName = "ToolLiquidGLSGrpD7_85Description";

        /////////////////////////////////////
        // public methods

        /// <summary>
        /// Internal constructor called for new data objects, or data objects loaded from 
        /// persistent storage.
        /// </summary>
        /// <param name="dataObject">The parameterized data object.</param>
        internal ToolLiquidGLSGrpD7_85( MachineObjectData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Create a ToolLiquidGLSGrpD7_85 object that can be modified and stored back to the model
        /// by the Update() method.
        /// </summary>
        /// <returns>Modifiable version of this model object</returns>
        public new ToolLiquidGLSGrpD7_85 CreateUpdateObject()
        {
            // Because of new, callers get this typed result only through a ToolLiquidGLSGrpD7_85
            // reference; through a base reference the base method runs. ToModelObject performs the
            // conversion.
            return PalPlusObjectsExtensions.ToModelObject<ToolLiquidGLSGrpD7_85>( base.CreateUpdateObject() );
        }

        /////////////////////////////////////////
        // public Parameter Accessors

        // dataaccessor-value pairs

        public ParameterAccessor<Vector> CalibrationLeftHead
        {
            // A new accessor is made on every read, with nothing cached on this object. The
            // literal key is the only name handed on, so renaming the property does not rename the
            // parameter.
            get { return new ParameterAccessor<Vector>( this, "CalibrationLeftHead" ); }
        }

        public ParameterAccessor<Vector> CalibrationRightHead
        {
            get { return new ParameterAccessor<Vector>( this, "CalibrationRightHead" ); }
        }

        /// <summary>
        /// Per-head reference ids are plain ints; this class does not tie them to the calibration
        /// vectors or check them.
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
        /// ToolMapId and CouplingCount belong to the mountable tools; AdapterLiquidD8_65, without
        /// IMountable, has neither.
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
        /// This is kept as an int id, unlike SyringeType, which is a MachineObjectReference;
        /// NeedleGuideTypeGLSGripper holds an int Id of the same kind.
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
        /// ControlSignal is a MachineObjectReference. GLSLinexInjector in this document has a key
        /// of the same name, which its comment calls a digital output; this tool is the one gripper
        /// tool here that has it.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> ControlSignal
        {
            get { return new ParameterAccessor<MachineObjectReference>( this, "ControlSignal" ); }
        }

        /// <summary>
        /// Status is an int with no range enforced here; the two GST gripper tools carry the same
        /// key.
        /// </summary>
        public ParameterAccessor<int> Status
        {
            get { return new ParameterAccessor<int>( this, "Status" ); }
        }
        #endregion
    }

    #endregion ToolLiquidGLSGrpD7_85 class definition ///////////////////////////////////////////////////////////////////////////////
}
