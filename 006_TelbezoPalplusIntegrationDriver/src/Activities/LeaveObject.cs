/*
 * Presents the LeaveObject activity's three parameters, one Quantity and two booleans, as typed
 * properties over the activity's keyed store. Getters go through TryGetValue and return null when
 * the key is missing, and setters write through the indexer. Each _Definition property casts the
 * activity's Definition to IParameterDefinitionContainer and asks it for the definition with the
 * same key.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "LeaveObject")]
    public class LeaveObject : Activity
    {
        public LeaveObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal LeaveObject(ActivityData dataObject) : base(dataObject) { }
        
        public LeaveObject(){}
        
        public static string TypeName {get {return "LeaveObject";}}
        /// <summary>
        /// Looks up the DriverModelObject attribute by reflection each time it is read. The [0]
        /// index depends on the attribute declared on this class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.LeaveObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        public Quantity StripDistance { get { Quantity c; if (TryGetValue<Quantity>("StripDistance", out c)) return c; return null; } set { this["StripDistance"] = value; } }
        public IParameterDefinition StripDistance_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("StripDistance"); } }  
        
        
        /// <summary>
        /// The nullable bool keeps three states: true, false, and null when the key is not present.
        /// Callers can therefore tell an unset flag from false.
        /// </summary>
        public bool? LeaveDrawerOpen { get { bool c; if (TryGetValue<bool>("LeaveDrawerOpen", out c)) return c; return null; } set { this["LeaveDrawerOpen"] = value; } }
        public IParameterDefinition LeaveDrawerOpen_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("LeaveDrawerOpen"); } }  
        
        
        public bool? WipeOff { get { bool c; if (TryGetValue<bool>("WipeOff", out c)) return c; return null; } set { this["WipeOff"] = value; } }
        public IParameterDefinition WipeOff_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("WipeOff"); } }  
        
        
    }
}
