/*
 * Exposes the "GetAnalogSignalADCValue" activity with one module-reference parameter, Signal,
 * stored in the base Activity's string-keyed values. The getter reads through TryGetValue and the
 * setter writes through the indexer. Signal_Definition fetches the matching parameter definition,
 * and all three are keyed by the literal "Signal", so a rename must touch every one of them.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    [DriverModelObject(DriverModelObjectType.Activity, "GetAnalogSignalADCValue")]
    public class GetAnalogSignalADCValue : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public GetAnalogSignalADCValue(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal GetAnalogSignalADCValue(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        public GetAnalogSignalADCValue()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Same text as the name given in the DriverModelObject attribute on the class;
                // keep the two strings in step.
                return "GetAnalogSignalADCValue";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // Reflection with inherit set to false, so only the attribute declared on this
                // class is seen, and element 0 is that attribute.
                return typeof(GetAnalogSignalADCValue).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        public Telbezo.Palplus.Integration.Driver.IModuleReference Signal
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("Signal", out value))
                {
                    return value;
                }
                // Reached when no value is stored for "Signal", so callers test for null rather
                // than catch an exception.
                return null;
            }
            set
            {
                this["Signal"] = value;
            }
        }

        public IParameterDefinition Signal_Definition
        {
            get
            {
                // An explicit cast, so a Definition that lacks IParameterDefinitionContainer
                // raises InvalidCastException.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Signal");
            }
        }

    }
}
