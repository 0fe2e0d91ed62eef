/*
 * Exposes the StartPurgeSyringe activity's single parameter, Timer, as a nullable int over the
 * activity's keyed store, with its parameter definition alongside.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "StartPurgeSyringe")]
    public class StartPurgeSyringe : Activity
    {
        /// <summary>
        /// The constructors are session-bound, internal data-wrapping, and parameterless, like the
        /// other activities.
        /// </summary>
        public StartPurgeSyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal StartPurgeSyringe(ActivityData dataObject) : base(dataObject) { }
        
        public StartPurgeSyringe(){}
        
        public static string TypeName {get {return "StartPurgeSyringe";}}
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.StartPurgeSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        /// <summary>
        /// Reads through TryGetValue as int and returns null on a missing key. The setter writes
        /// the value, null included, through the indexer under "Timer".
        /// </summary>
        public int? Timer { get { int c; if (TryGetValue<int>("Timer", out c)) return c; return null; } set { this["Timer"] = value; } }
        public IParameterDefinition Timer_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Timer"); } }  
        
    }
}
