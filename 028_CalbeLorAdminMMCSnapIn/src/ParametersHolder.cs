/*
 * Caches server parameters by name in the inherited parameters dictionary. Current creates the
 * single instance on first use and loads it straight away. Reload replaces the whole cache from
 * the server, and Save sends back only the items marked Modified.
 */
using System.Collections.Generic;
using CalbeLorAdmin.Extensibility;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Create a parameter dictionary to hold cached values.
    /// </summary>
    public class ParametersHolder : ParametersHolderBase
    {
        public const string APISITEID = "APISiteID";
        
        /// <summary>
        /// Avoid people instantiating using this class (prefered to use Current static method).
        /// </summary>
        protected ParametersHolder()
        {
            // no initialization yet
        }

        /// <summary>
        /// Save the cached values.
        /// </summary>
        public override void Save()
        {
            // Only modified items are sent, and no service call is made when nothing changed.
            ParametersList changedParameters = new ParametersList();
            foreach (ParameterItem item in parameters.Values)
            {
                if (item.Modified)
                {
                    ParametersList.tblParametersRow oparam = changedParameters.tblParameters.NewtblParametersRow();
                    oparam.ParameterName = item.ParameterName;
                    oparam.ParameterValue = item.ParameterValue;
                    changedParameters.tblParameters.AddtblParametersRow(oparam);
                }
            }
            if (changedParameters.tblParameters.Rows.Count > 0)
            {
                SrvcAcc.ParametersUpdate(null, changedParameters);
            }
        }

        /// <summary>
        /// Reload the parameters.
        /// </summary>
        public override void Reload()
        {
            ParametersList params_list;
            // A true result from ParametersGetList returns early and leaves the previous
            // dictionary in place, which is null if nothing was loaded before.
            if (SrvcAcc.ParametersGetList(null, out params_list))
            {
                return;
            }
            // A new dictionary replaces the old one, dropping unsaved changes. A duplicate
            // parameter name makes Add throw.
            parameters = new Dictionary<string, ParameterItem>();
            if ((params_list.tblParameters != null) && (params_list.tblParameters.Rows.Count > 0))
            {
                ParameterItem item;
                foreach (ParametersList.tblParametersRow param in params_list.tblParameters)
                {
                    item = new ParameterItem();
                    item.ParameterName = param.ParameterName;
                    item.ParameterValue = param.ParameterValue;
                    parameters.Add(param.ParameterName, item);
                }
            }
        }

        /// <summary>
        /// Cached parameters. e.g, rather than reloading from the server.
        /// </summary>
        public static ParametersHolderBase Current
        {
            get
            {
                // The first access both creates and loads the instance, so callers never see an
                // unloaded holder.
                if (phInstance == null)
                {
                    phInstance = new ParametersHolder();
                    phInstance.Reload();
                }
                return phInstance;
            }
        }
    }
}
