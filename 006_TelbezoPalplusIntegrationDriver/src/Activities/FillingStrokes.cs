/*
 * Wraps the FillingStrokes activity's parameters as typed properties: five Quantity values and a
 * nullable int Count. Every getter asks the keyed store through TryGetValue and maps a miss to
 * null, and every setter writes through the indexer. Each _Definition property looks up the
 * parameter definition under the same key. That string key is the only link between a property,
 * its stored value and its definition.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "FillingStrokes")]
    public class FillingStrokes : Activity
    {
        /// <summary>
        /// There are three ways to build the activity: bound to a direct execution session,
        /// wrapping existing ActivityData (internal only), or empty.
        /// </summary>
        public FillingStrokes(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal FillingStrokes(ActivityData dataObject) : base(dataObject) { }
        
        public FillingStrokes(){}
        
        public static string TypeName {get {return "FillingStrokes";}}
        /// <summary>
        /// Reads the class's DriverModelObject attribute by reflection on every call. Index 0
        /// relies on the attribute declared on this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.FillingStrokes).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        /// <summary>
        /// Volume, AspirateFlowRate, DispenseFlowRate, PullupDelay and DispenseDelay all follow
        /// this pattern. The getter, setter and _Definition each repeat the key literal, so
        /// changing one alone makes them refer to different parameters.
        /// </summary>
        public Quantity Volume { get { Quantity c; if (TryGetValue<Quantity>("Volume", out c)) return c; return null; } set { this["Volume"] = value; } }
        public IParameterDefinition Volume_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Volume"); } }  
        
        public Quantity AspirateFlowRate { get { Quantity c; if (TryGetValue<Quantity>("AspirateFlowRate", out c)) return c; return null; } set { this["AspirateFlowRate"] = value; } }
        public IParameterDefinition AspirateFlowRate_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("AspirateFlowRate"); } }  
        
        
        public Quantity DispenseFlowRate { get { Quantity c; if (TryGetValue<Quantity>("DispenseFlowRate", out c)) return c; return null; } set { this["DispenseFlowRate"] = value; } }
        public IParameterDefinition DispenseFlowRate_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("DispenseFlowRate"); } }  
        
        
        public Quantity PullupDelay { get { Quantity c; if (TryGetValue<Quantity>("PullupDelay", out c)) return c; return null; } set { this["PullupDelay"] = value; } }
        public IParameterDefinition PullupDelay_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PullupDelay"); } }  
        
        
        public Quantity DispenseDelay { get { Quantity c; if (TryGetValue<Quantity>("DispenseDelay", out c)) return c; return null; } set { this["DispenseDelay"] = value; } }
        public IParameterDefinition DispenseDelay_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("DispenseDelay"); } }  
        
        
        /// <summary>
        /// Count is read as int, so a stored 5 reads back as 5, while a missing key reads as null
        /// rather than 0. Setting null hands a null object to the indexer.
        /// </summary>
        public int? Count { get { int c; if (TryGetValue<int>("Count", out c)) return c; return null; } set { this["Count"] = value; } }
        public IParameterDefinition Count_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Count"); } }  
        
        
    }
}
