using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// The description object contains configuration items, to describe the physical inner setup of the represented machine.
    /// A new description object represents a connected physical "special" machine, like... 
    ///     TELBEZO part names:     HTC, PurgeStation, DirectInjPistonPump...
    ///     PAL part names:     passive wash chamber, active wash chamber, syringe pump 5 CHF, micro jet ...
    /// A serial number of an obejct could be the unique identifier for the description object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class DilutorValveDrive : MachineObjectData, IValveDrive, IPalDriveRotative, IPalDrive, IPalBusObject, IComposite
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "DilutorValveDriveDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal DilutorValveDrive(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new DilutorValveDrive CreateUpdateObject()
        {
            // Rewraps the deep copy as a DilutorValveDrive, so drive settings edited on it leave
            // the live drive unchanged.
            return base.CreateUpdateObject().ToModelObject<DilutorValveDrive>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Only the attribute declared on this class is used; dropping it makes this getter
                // throw IndexOutOfRangeException.
                return (ModelObjectAttribute)typeof(DilutorValveDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        /// <summary>
        /// Dynamic Reduction Factor is the user adapted reduction of the velocity limit, acceleration limit and jerk limits (2nd aproximation).
        /// </summary>    
        public ParameterAccessor<double> DynRedFactor
        {
            get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
        }

        public ParameterAccessor<bool> IsCalibrated
        {
            get { return new ParameterAccessor<bool>(this, "IsCalibrated"); }
        }

        public ParameterAccessor<bool> IsHomed
        {
            get { return new ParameterAccessor<bool>(this, "IsHomed"); }
        }

        public ParameterAccessor<double> ActualPosition
        {
            get { return new ParameterAccessor<double>(this, "ActualPosition"); }
        }

        /// <summary>
        /// Type of the valve
        /// </summary>    
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> ValveType
        {
            // ValveType holds a MachineObjectReference rather than a value, so it points at
            // another machine object by reference.
            get { return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "ValveType"); }
        }

        /// <summary>
        /// Configuration of the valve type
        /// </summary>    
        public ParameterAccessor<string> ValveTypeConfig
        {
            // ValveTypeConfig is a plain string beside the ValveType reference; nothing here
            // checks that the two agree.
            get { return new ParameterAccessor<string>(this, "ValveTypeConfig"); }
        }

        public ParameterAccessor<double> RawPosition
        {
            // RawPosition, ReferencePosition and ReferencePositionOffset are separate parameters;
            // no relation between them is computed in this class.
            get { return new ParameterAccessor<double>(this, "RawPosition"); }
        }

        public ParameterAccessor<double> ReferencePositionOffset
        {
            get { return new ParameterAccessor<double>(this, "ReferencePositionOffset"); }
        }

        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }

        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }

        public ParameterAccessor<double> GearTransmissionRatio
        {
            // The conversion factors and gear ratio are stored values only; any scaling with them
            // happens elsewhere.
            get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
        }

        public ParameterAccessor<double> LengthConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
        }

        public ParameterAccessor<double> VelocityConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
        }

        public ParameterAccessor<double> AccelerationConversionFactor
        {
            get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
        }

        /// <summary>
        /// Value of the static following error.
        /// </summary>    
        public ParameterAccessor<double> PositionError
        {
            get { return new ParameterAccessor<double>(this, "PositionError"); }
        }

    }
}
