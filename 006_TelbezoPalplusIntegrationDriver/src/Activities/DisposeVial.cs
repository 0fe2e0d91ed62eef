/*
 * Exposes the DisposeVial activity's parameters as typed properties over the activity's keyed
 * parameter store. Each value property reads its key through TryGetValue and returns null when
 * nothing is stored there, and it writes through the indexer. Its _Definition twin fetches the
 * matching parameter definition from the activity's Definition, using the same key string.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The name in the attribute equals the string TypeName returns; they are separate literals, so
    /// keep both in step when renaming.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "DisposeVial")]
    public class DisposeVial : Activity
    {
        public DisposeVial(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal DisposeVial(ActivityData dataObject) : base(dataObject) { }
        
        public DisposeVial(){}
        
        public static string TypeName {get {return "DisposeVial";}}
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.DisposeVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        /// <summary>
        /// Reads null when the Source key is absent, and assigning null hands null to the indexer.
        /// </summary>
        public IModuleReference Source { get { IModuleReference c; if (TryGetValue<IModuleReference>("Source", out c)) return c; return null; } set { this["Source"] = value; } }
        public IParameterDefinition Source_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Source"); } }  
        
        public Quantity NeedleTransportPenetrationDepth { get { Quantity c; if (TryGetValue<Quantity>("NeedleTransportPenetrationDepth", out c)) return c; return null; } set { this["NeedleTransportPenetrationDepth"] = value; } }
        public IParameterDefinition NeedleTransportPenetrationDepth_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("NeedleTransportPenetrationDepth"); } }  
        
        
    }
}
