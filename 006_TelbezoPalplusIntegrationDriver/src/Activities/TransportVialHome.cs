/*
 * Models the TransportVialHome activity, which carries a Vial reference and two flags, and hands
 * that vial to the session for recycling when it is volatile. The properties read and write the
 * activity's keyed store, returning null for a missing key. HandleVial is reachable only through
 * ILocalVolatailHandling. It checks the Vial and passes it to ExecutionSession.RecycleVial when
 * the vial is marked volatile.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Activity = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "TransportVialHome")]
    public class TransportVialHome : Activity, ILocalVolatailHandling 
    {
        public TransportVialHome(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal TransportVialHome(ActivityData dataObject) : base(dataObject) { }
        
        public TransportVialHome(){}
        
        public static string TypeName {get {return "TransportVialHome";}}
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.TransportVialHome).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        /// <summary>
        /// Typed as IModuleReference; HandleVial also needs it to be an IVialReference before
        /// anything is recycled.
        /// </summary>
        public IModuleReference Vial { get { IModuleReference c; if (TryGetValue<IModuleReference>("Vial", out c)) return c; return null; } set { this["Vial"] = value; } }
        public IParameterDefinition Vial_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Vial"); } }  
        
        
        public bool? LeaveObject { get { bool c; if (TryGetValue<bool>("LeaveObject", out c)) return c; return null; } set { this["LeaveObject"] = value; } }
        public IParameterDefinition LeaveObject_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("LeaveObject"); } }  
        
        
        public bool? LeaveDrawerOpen { get { bool c; if (TryGetValue<bool>("LeaveDrawerOpen", out c)) return c; return null; } set { this["LeaveDrawerOpen"] = value; } }
        public IParameterDefinition LeaveDrawerOpen_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("LeaveDrawerOpen"); } }  
        
        

        /// <summary>
        /// This is an explicit interface implementation, so it is called through an
        /// ILocalVolatailHandling reference, not on TransportVialHome directly.
        /// </summary>
        void ILocalVolatailHandling.HandleVial()
        {
            // The 'as' cast yields null when Vial is unset or is not an IVialReference. Either
            // case, like a non-volatile vial, skips recycling.
            IVialReference vialRef = this.Vial as IVialReference;
            if(vialRef != null && vialRef.IsVolatile)
                 {this.ExecutionSession.RecycleVial(vialRef);}
        }
    }
}
