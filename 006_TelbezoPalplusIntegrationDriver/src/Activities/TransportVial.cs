/*
 * Gives typed access to the TransportVial activity's parameters: Source and Destination module
 * references, a DestinationIndex, a Home choice, two flags and a penetration depth. Each getter
 * reads the keyed store through TryGetValue and yields null when the key is missing, and each
 * setter writes through the indexer. Each _Definition property returns the definition under the
 * same key. Home is stored as an int, and Home_Enum translates it to and from the nested
 * HomeOptions enum.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "TransportVial")]
    public class TransportVial : Activity
    {
        public TransportVial(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal TransportVial(ActivityData dataObject) : base(dataObject) { }
        
        public TransportVial(){}
        
        public static string TypeName {get {return "TransportVial";}}
        /// <summary>
        /// Reflection lookup of the DriverModelObject attribute on this class; [0] relies on that
        /// attribute being declared.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.TransportVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        public IModuleReference Source { get { IModuleReference c; if (TryGetValue<IModuleReference>("Source", out c)) return c; return null; } set { this["Source"] = value; } }
        public IParameterDefinition Source_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Source"); } }  
        
        public IModuleReference Destination { get { IModuleReference c; if (TryGetValue<IModuleReference>("Destination", out c)) return c; return null; } set { this["Destination"] = value; } }
        public IParameterDefinition Destination_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Destination"); } }  
        
        /// <summary>
        /// DestinationIndex is an int?, so an unset index reads as null, which stays distinct from
        /// a stored 0.
        /// </summary>
        public int? DestinationIndex { get { int c; if (TryGetValue<int>("DestinationIndex", out c)) return c; return null; } set { this["DestinationIndex"] = value; } }
        public IParameterDefinition DestinationIndex_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("DestinationIndex"); } }  
        
        
        /// <summary>
        /// This getter returns Undefined when Home is unset. The setter always stores a value,
        /// including Undefined (0).
        /// </summary>
        public HomeOptions Home_Enum { get {return Home.HasValue ? (HomeOptions)System.Enum.Parse(typeof(HomeOptions), Home.ToString()) : HomeOptions.Undefined;} set { Home = (int)value; } }
        /// <summary>
        /// This is the raw int behind Home_Enum. The enum getter parses its text, so a stored 2
        /// reads as Destination and a stored 3 as Unchanged.
        /// </summary>
        public int? Home { get { int c; if (TryGetValue<int>("Home", out c)) return c; return null; } set { this["Home"] = value; } }
        public IParameterDefinition Home_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Home"); } }
        
        
        /// <summary>
        /// LeaveObject and LeaveDrawerOpen are nullable flags: true, false, or null when not
        /// stored.
        /// </summary>
        public bool? LeaveObject { get { bool c; if (TryGetValue<bool>("LeaveObject", out c)) return c; return null; } set { this["LeaveObject"] = value; } }
        public IParameterDefinition LeaveObject_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("LeaveObject"); } }  
        
        
        public bool? LeaveDrawerOpen { get { bool c; if (TryGetValue<bool>("LeaveDrawerOpen", out c)) return c; return null; } set { this["LeaveDrawerOpen"] = value; } }
        public IParameterDefinition LeaveDrawerOpen_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("LeaveDrawerOpen"); } }  
        
        
        /// <summary>
        /// Null when no depth is stored under this key.
        /// </summary>
        public Quantity NeedleTransportPenetrationDepth { get { Quantity c; if (TryGetValue<Quantity>("NeedleTransportPenetrationDepth", out c)) return c; return null; } set { this["NeedleTransportPenetrationDepth"] = value; } }
        public IParameterDefinition NeedleTransportPenetrationDepth_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("NeedleTransportPenetrationDepth"); } }  
        
        
        /// <summary>
        /// The explicit numbers are what Home stores. Reordering members keeps stored values
        /// meaning the same, but renumbering would change how existing stored ints read back.
        /// </summary>
        public enum HomeOptions
        {        
            Undefined = 0,
            Source = 1,
            Destination = 2,
            Unchanged = 3,
        }
    }
}
