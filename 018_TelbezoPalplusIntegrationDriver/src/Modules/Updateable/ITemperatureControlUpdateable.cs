/*
 * Edits the standby temperature of a module with the ITemperatureControl capability, read and
 * written as a Quantity through the base indexer; any other module is rejected with
 * ArgumentException.
 */
using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public class ITemperatureControlUpdateable : UpdateableModule
    {
        protected override void ValidateAndInitializeParameters()
        {
            if (!module.Definition.HasCapability("ITemperatureControl")) throw new ArgumentException("Not an ITemperatureControl");

            RegisterWritableParameter("StandbyTemperature");

        }

        public Quantity StandbyTemperature
        {
            get { return (Quantity)this["StandbyTemperature"]; }
            set { this["StandbyTemperature"] = value; }
        }
    }
}
