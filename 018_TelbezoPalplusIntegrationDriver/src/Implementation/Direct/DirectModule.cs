using Telbezo.Palplus.Integration.Driver.Implementation.Parameters;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    /// a module retrieved directly from the drive.
    /// All information is loaded from the <i>Service</i> fields (module tree for example) but the module parameters are only requested when queried (see <see cref="Parameters"/>)
    /// </summary>
    public class DirectModule : Module, IModuleReference
    {
        /// <summary>
        /// Set either by the first read of Parameters or by SetParameters, so a module filled by
        /// the manager is not reloaded again.
        /// </summary>
        private bool parametersLoaded;

        internal bool AreParametersLoaded
        {
            get { return parametersLoaded; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectModule"/> class.
        /// </summary>
        public DirectModule()
        {
            parametersLoaded = false;
        }

        /// <summary>Gets the parameters.</summary>
        /// <remarks>
        /// <para>The first time this accessor is requested, the object will lazy load the module
        /// to get the parameter list from the device.</para></remarks>
        /// <value>The parameters of the module.</value>
        public override IParameterCollection Parameters
        {
            get
            {
                lock (this)
                {
                    // Without a manager there is nowhere to load from, so the flag stays false and
                    // the current base values are returned; a later read with a manager set will
                    // still load.
                    if (ModuleManager != null)
                    {
                        if (!parametersLoaded)
                        {
                            // Held under the same lock as SetParameters so two threads cannot both
                            // trigger a reload, and a concurrent set cannot be overwritten by a
                            // stale load.
                            ModuleManager.ReloadModule(this);
                            parametersLoaded = true;
                        }
                    }
                }
                // Read outside the lock; if ReloadModule throws, the flag is left false and the
                // next read retries.
                return base.Parameters;
            }
        }

        /// <summary>Sets the parameters for this object.</summary>
        /// <param name="parameters">Parameter collection.</param>
        protected internal override void SetParameters(ParameterCollection parameters)
        {
            lock (this)
            {
                base.SetParameters(parameters);
                parametersLoaded = true;
            }
        }
    }
}
