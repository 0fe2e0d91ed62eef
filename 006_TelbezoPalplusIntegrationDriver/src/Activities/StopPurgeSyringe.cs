/*
 * Exposes the StopPurgeSyringe activity's one parameter, Volume, as a Quantity over the activity's
 * keyed store, together with its parameter definition.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "StopPurgeSyringe")]
    public class StopPurgeSyringe : Activity
    {
        public StopPurgeSyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal StopPurgeSyringe(ActivityData dataObject) : base(dataObject) { }
        
        public StopPurgeSyringe(){}
        
        public static string TypeName {get {return "StopPurgeSyringe";}}
        /// <summary>
        /// Fetches the attribute above by reflection on each access and takes the first match.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.StopPurgeSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        /// <summary>
        /// Returns null when no Volume is stored. Volume_Definition uses the same key and casts
        /// Definition to IParameterDefinitionContainer, which throws if Definition lacks that
        /// interface.
        /// </summary>
        public Quantity Volume { get { Quantity c; if (TryGetValue<Quantity>("Volume", out c)) return c; return null; } set { this["Volume"] = value; } }
        public IParameterDefinition Volume_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Volume"); } }  
        
    }
}
