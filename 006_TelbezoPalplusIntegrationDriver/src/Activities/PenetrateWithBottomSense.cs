/*
 * Gives typed access to the PenetrateWithBottomSense activity's parameters: a Target module
 * reference, an Index, and three Quantity settings. Every getter queries the keyed store through
 * TryGetValue and yields null when the key is missing, and every setter stores through the
 * indexer. Each _Definition property returns the parameter definition registered under the same
 * key in the activity's Definition. No value is checked in this class.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateWithBottomSense")]
    public class PenetrateWithBottomSense : Activity
    {
        /// <summary>
        /// The session-bound, data-wrapping (internal) and parameterless constructors all defer to
        /// the Activity base.
        /// </summary>
        public PenetrateWithBottomSense(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal PenetrateWithBottomSense(ActivityData dataObject) : base(dataObject) { }
        
        public PenetrateWithBottomSense(){}
        
        public static string TypeName {get {return "PenetrateWithBottomSense";}}
        /// <summary>
        /// Reflection lookup of the attribute above, repeated on every read.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.PenetrateWithBottomSense).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        public IModuleReference Target { get { IModuleReference c; if (TryGetValue<IModuleReference>("Target", out c)) return c; return null; } set { this["Target"] = value; } }
        /// <summary>
        /// The cast to IParameterDefinitionContainer throws InvalidCastException if the activity's
        /// Definition does not implement that interface.
        /// </summary>
        public IParameterDefinition Target_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target"); } }  
        
        /// <summary>
        /// Index comes back as null when unset, so a stored 0 stays a distinct value.
        /// </summary>
        public int? Index { get { int c; if (TryGetValue<int>("Index", out c)) return c; return null; } set { this["Index"] = value; } }
        public IParameterDefinition Index_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Index"); } }  
        
        /// <summary>
        /// HeightFromBottom, Speed and SearchDistance share one pattern. Each key literal appears
        /// in the getter, in the setter and again in the _Definition property.
        /// </summary>
        public Quantity HeightFromBottom { get { Quantity c; if (TryGetValue<Quantity>("HeightFromBottom", out c)) return c; return null; } set { this["HeightFromBottom"] = value; } }
        public IParameterDefinition HeightFromBottom_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("HeightFromBottom"); } }  
        
        public Quantity Speed { get { Quantity c; if (TryGetValue<Quantity>("Speed", out c)) return c; return null; } set { this["Speed"] = value; } }
        public IParameterDefinition Speed_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Speed"); } }  
        
        public Quantity SearchDistance { get { Quantity c; if (TryGetValue<Quantity>("SearchDistance", out c)) return c; return null; } set { this["SearchDistance"] = value; } }
        public IParameterDefinition SearchDistance_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("SearchDistance"); } }  
        
        
    }
}
