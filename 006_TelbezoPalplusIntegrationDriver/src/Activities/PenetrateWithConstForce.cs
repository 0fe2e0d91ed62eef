/*
 * Exposes the PenetrateWithConstForce activity's two parameters, Target and Index, as typed
 * properties. Reads go through TryGetValue and return null on a missing key, and writes go through
 * the indexer. The _Definition properties fetch the parameter definition under the same key from
 * the activity's Definition.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateWithConstForce")]
    public class PenetrateWithConstForce : Activity
    {
        public PenetrateWithConstForce(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal PenetrateWithConstForce(ActivityData dataObject) : base(dataObject) { }
        
        public PenetrateWithConstForce(){}
        
        /// <summary>
        /// TypeName returns the same string as the attribute's name, but the two are separate
        /// literals.
        /// </summary>
        public static string TypeName {get {return "PenetrateWithConstForce";}}
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.PenetrateWithConstForce).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        public IModuleReference Target { get { IModuleReference c; if (TryGetValue<IModuleReference>("Target", out c)) return c; return null; } set { this["Target"] = value; } }
        public IParameterDefinition Target_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target"); } }  
        
        /// <summary>
        /// Stored as int and surfaced as int?, so an unset Index reads as null. Assigning null
        /// passes a null object to the indexer.
        /// </summary>
        public int? Index { get { int c; if (TryGetValue<int>("Index", out c)) return c; return null; } set { this["Index"] = value; } }
        public IParameterDefinition Index_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Index"); } }  
        
        
    }
}
