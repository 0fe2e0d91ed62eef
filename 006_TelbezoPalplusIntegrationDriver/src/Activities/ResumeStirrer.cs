/*
 * Wraps the "ResumeStirrer" activity around one parameter, Stirrer, a module reference stored in
 * the base Activity's keyed values. TryGetValue backs the getter, which yields null when the key
 * is empty, and the indexer backs the setter. Stirrer_Definition returns the parameter definition
 * registered under the same "Stirrer" key.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    [DriverModelObject(DriverModelObjectType.Activity, "ResumeStirrer")]
    public class ResumeStirrer : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public ResumeStirrer(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal ResumeStirrer(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        public ResumeStirrer()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Same string as the name in the DriverModelObject attribute; the two must stay
                // identical.
                return "ResumeStirrer";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // The false argument drops inherited attributes, so index 0 is the attribute on
                // ResumeStirrer, cast with as.
                return typeof(ResumeStirrer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        public Telbezo.Palplus.Integration.Driver.IModuleReference Stirrer
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("Stirrer", out value))
                {
                    return value;
                }
                // Returned when TryGetValue finds nothing under "Stirrer", so null means unset.
                return null;
            }
            set
            {
                this["Stirrer"] = value;
            }
        }

        public IParameterDefinition Stirrer_Definition
        {
            get
            {
                // An explicit cast, so a Definition without IParameterDefinitionContainer throws
                // InvalidCastException.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Stirrer");
            }
        }

    }
}
