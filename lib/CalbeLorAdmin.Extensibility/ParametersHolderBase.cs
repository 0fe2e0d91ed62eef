using System.Collections.Generic;

namespace CalbeLorAdmin.Extensibility
{
    /// <summary>
    /// A cache of the site parameters by name, loaded by Reload and written back by Save.
    /// </summary>
    public abstract class ParametersHolderBase
    {
        /// <summary>The one cache, made on first use.</summary>
        protected static ParametersHolderBase phInstance;

        /// <summary>The cached parameters by name.</summary>
        protected Dictionary<string, ParameterItem> parameters = new Dictionary<string, ParameterItem>();

        /// <summary>
        /// A parameter's cached value (null when there is none); setting one marks it for Save.
        /// </summary>
        public string this[string name]
        {
            get
            {
                ParameterItem item;
                return parameters.TryGetValue(name, out item) ? item.ParameterValue : null;
            }
            set
            {
                ParameterItem item;
                if (!parameters.TryGetValue(name, out item))
                {
                    item = new ParameterItem { ParameterName = name, Modified = true };
                    parameters.Add(name, item);
                }
                item.ParameterValue = value;
            }
        }

        public abstract void Save();

        public abstract void Reload();
    }
}
