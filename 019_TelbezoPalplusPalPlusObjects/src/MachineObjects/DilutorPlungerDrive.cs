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
    public class DilutorPlungerDrive : MachineObjectData, IPlunger, IPalDriveLinear, IPalDrive, IDataPublisher, IPalBusObject, IComposite
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "DilutorPlungerDriveDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal DilutorPlungerDrive(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new DilutorPlungerDrive CreateUpdateObject()
        {
            // Returns a typed DilutorPlungerDrive over a deep copy, so limit and homing edits do
            // not reach the live drive.
            return base.CreateUpdateObject().ToModelObject<DilutorPlungerDrive>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Depends on exactly one ModelObject attribute declared on this class.
                return (ModelObjectAttribute)typeof(DilutorPlungerDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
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
        /// The maximum position error that is allowed by the syringe pump.
        /// </summary>    
        public ParameterAccessor<double> PositionErrorLimit
        {
            // PositionErrorLimit is a separate parameter from any position reading; it is not
            // compared against ActualPosition here.
            get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
        }

        public ParameterAccessor<double> ReferencePosition
        {
            get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
        }

        public ParameterAccessor<double> EncoderIndexPosition
        {
            get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
        }

        public ParameterAccessor<double> CollRetrDist
        {
            get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
        }

        public ParameterAccessor<double> CollRetrVel
        {
            get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
        }

        public ParameterAccessor<double> AxisLength
        {
            get { return new ParameterAccessor<double>(this, "AxisLength"); }
        }

        public ParameterAccessor<bool> CheckAxisLimit
        {
            // CheckAxisLimit is stored beside UpperAxisLimit and LowerAxisLimit; nothing here
            // orders the two limits or enforces them.
            get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
        }

        /// <summary>
        /// Velocity Limit
        /// </summary>    
        public ParameterAccessor<double> VelocityMax
        {
            get { return new ParameterAccessor<double>(this, "VelocityMax"); }
        }

        /// <summary>
        /// Acceleration Limit
        /// </summary>    
        public ParameterAccessor<double> AccelerationMax
        {
            get { return new ParameterAccessor<double>(this, "AccelerationMax"); }
        }

        /// <summary>
        /// Deceleration Limit
        /// </summary>    
        public ParameterAccessor<double> DecelerationMax
        {
            get { return new ParameterAccessor<double>(this, "DecelerationMax"); }
        }

        /// <summary>
        /// Jerk Limit
        /// </summary>    
        public ParameterAccessor<double> JerkMax
        {
            get { return new ParameterAccessor<double>(this, "JerkMax"); }
        }

        public ParameterAccessor<double> HomeDetCurr
        {
            get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
        }

        public ParameterAccessor<double> HomingRetract
        {
            get { return new ParameterAccessor<double>(this, "HomingRetract"); }
        }

        public ParameterAccessor<double> HomeSpd
        {
            get { return new ParameterAccessor<double>(this, "HomeSpd"); }
        }

        public ParameterAccessor<double> GearTransmissionRatio
        {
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

        public ParameterAccessor<double> JerkConversionFactor
        {
            // Unlike the valve drive, the plunger also carries JerkConversionFactor, matching its
            // JerkMax limit.
            get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
        }

        public ParameterAccessor<double> IdxToEdgeTol
        {
            get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
        }

        public ParameterAccessor<double> UpperAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
        }

        public ParameterAccessor<double> LowerAxisLimit
        {
            get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
        }

    }
}
