/*
 * Wraps a "ChangeTool" activity as a typed object whose single parameter, Tool, is a module
 * reference held in the base Activity's string-keyed value store. Reads go through TryGetValue and
 * writes go through the indexer, both under the key "Tool". Tool_Definition looks up the parameter
 * definition by that same key, so all three literals must stay identical.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    [DriverModelObject(DriverModelObjectType.Activity, "ChangeTool")]
    public class ChangeTool : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public ChangeTool(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal ChangeTool(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        public ChangeTool()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "ChangeTool";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // Passing false limits the search to attributes declared on ChangeTool itself, not
                // on base classes. Index 0 exists because the DriverModelObject attribute above
                // the class is the one match.
                return typeof(ChangeTool).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Tool
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference Tool
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                // When TryGetValue reports no stored value, the getter returns null instead of
                // throwing, so callers must treat null as unset.
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("Tool", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["Tool"] = value;
            }
        }

        public IParameterDefinition Tool_Definition
        {
            get
            {
                // The explicit cast throws InvalidCastException if Definition does not implement
                // IParameterDefinitionContainer.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Tool");
            }
        }

    }
}
