/*
 * Edits a rack module's rack type and the type of item it holds, accepting only modules with the
 * IRack capability. After saving, the tray system is reloaded.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public class IRackUpdateable : UpdateableModule
    {
        string vialTypePropertyName = "RackItemType";

        protected override void ValidateAndInitializeParameters()
        {
            if (!module.Definition.HasCapability("IRack")) throw new ArgumentException("Not an IRack");

            RegisterWritableParameter("RackType");
            // The item type is registered as RackItemType; if that registration throws, VialType
            // is registered and used by the VialType property instead.
            try
            {
                RegisterWritableParameter(vialTypePropertyName);
            }
            catch (Exception)
            {
                vialTypePropertyName = "VialType";
                RegisterWritableParameter(vialTypePropertyName);
            }
        }

        public IEnumerable<IModule> GetRackTypes()
        {
            return GetMatchingTypes("RackType");
        }

        public IModuleReference RackType
        {
            get { return (IModuleReference)this["RackType"]; }
            set { this["RackType"] = value; }
        }



        /// <summary>
        /// Rack type seen at the last vial type query, used to notice when the rack has changed.
        /// </summary>
        IModuleReference lastRack;

        public IEnumerable<IModule> GetVialTypes()
        {
            // On the first call, or when the rack's ObjectId differs from the last one, the lookup
            // is made with the extra true argument; otherwise the plain overload is used.
            if (lastRack == null || this.RackType.ObjectId != lastRack.ObjectId)
            {
                lastRack = this.RackType;
                return GetMatchingTypes(vialTypePropertyName, true);
            }

            lastRack = RackType;
            return GetMatchingTypes(vialTypePropertyName);
        }

        public IModuleReference VialType
        {
            get { return (IModuleReference)this[vialTypePropertyName]; }
            set { this[vialTypePropertyName] = value; }
        }


        protected override void AfterSave()
        {
            configService.TrayConfiguration.ReloadTraySystem(true);
        }
    }
}
