/*
 * Edits the syringe, needle and needle guide types of a module with the ITool capability. After
 * saving, the tool controller is updated through the configuration service.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public class IToolUpdateable : UpdateableModule
    {
        protected override void ValidateAndInitializeParameters()
        {
            if (!module.Definition.HasCapability("ITool")) throw new ArgumentException("Not an ITool");

            // Only the parameters the definition declares are registered, so a tool that has only
            // SyringeType registers just that one.
            if (module.Definition.HasParameter("NeedleType")) RegisterWritableParameter("NeedleType");
            if (module.Definition.HasParameter("SyringeType")) RegisterWritableParameter("SyringeType");
            if (module.Definition.HasParameter("NeedleGuideType")) RegisterWritableParameter("NeedleGuideType");
        }

        public IEnumerable<IModule> GetSyringeTypes() { return GetMatchingTypes("SyringeType"); }

        public IModuleReference SyringeType
        {
            get { return (IModuleReference)this["SyringeType"]; }
            set { this["SyringeType"] = value; }
        }

        public IModuleReference NeedleType
        {
            get { return (IModuleReference)this["NeedleType"]; }
            set { this["NeedleType"] = value; }
        }

        /// <summary>
        /// NeedleGuideType and NeedleGuideTypeEnum share one stored integer; the enum view casts it
        /// to and from NeedleGuideTypeOptions.
        /// </summary>
        public int NeedleGuideType
        {
            get { return (int)this["NeedleGuideType"]; }
            set { this["NeedleGuideType"] = value; }
        }

        public NeedleGuideTypeOptions NeedleGuideTypeEnum
        {
            get { return (NeedleGuideTypeOptions)this["NeedleGuideType"]; }
            set { this["NeedleGuideType"] = (int)value; }
        }

        protected override void AfterSave()
        {
            configService.UpdateToolController(module, true, true);
        }
    }
}
