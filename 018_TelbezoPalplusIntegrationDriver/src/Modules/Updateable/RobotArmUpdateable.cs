/*
 * Exposes a robot arm module's acceleration factor as an editable parameter, and refuses any
 * module whose definition lacks the IRobotArm capability.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public class RobotArmUpdateable : UpdateableModule
    {
        protected override void ValidateAndInitializeParameters()
        {
            if (!module.Definition.HasCapability("IRobotArm"))
                throw new ArgumentException("Not an IRobotArm");
            RegisterWritableParameter("AccelerationFactor");
        }

        public Quantity AccelerationFactor
        {
            get { return (Quantity) this["AccelerationFactor"]; }
            // Setting null removes the parameter, so the next save leaves it out.
            set { this["AccelerationFactor"] = value;  }
        }
    }
}
