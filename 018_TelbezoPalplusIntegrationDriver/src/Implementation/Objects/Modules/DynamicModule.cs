/*
 * Adds lazy loading of parameters to Module: the first read of Parameters asks the ModuleManager
 * to reload the module, and a flag then marks the values as present so later reads skip the
 * reload.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    public abstract class DynamicModule : Module, IModuleReference 
    {        
        private bool parametersLoaded;
        
        internal bool AreParametersLoaded
        {
            get
            {
                return this.parametersLoaded;
            }
        }

        protected DynamicModule()
        {
            this.parametersLoaded = false;
        }

        /// <see cref="Module.Parameters"/>
        public override IParameterCollection Parameters
        {
            get
            {
                // The check and reload here and the assignment in SetParameters lock on the same
                // module. While there is no ModuleManager, nothing is loaded and the flag stays
                // false.
                lock (this)
                {
                    if(this.ModuleManager!=null && !this.parametersLoaded)
                    {
                        this.ModuleManager.ReloadModule(this);
                        this.parametersLoaded=true;
                    }
                }
                return base.Parameters;
            }
        }

        /// <see cref="Module.SetParameters"/>
        protected internal override void SetParameters(ParameterCollection parameterCollection)
        {
            lock (this)
            {
                // Values assigned directly count as loaded, so a later Parameters read does not
                // reload over them.
                base.SetParameters(parameterCollection);
                this.parametersLoaded = true;
            }
        }               
    }
}
