/*
 * Wraps the ReadBarcode activity's parameters as typed properties: Target, Index, Home and
 * ExpectedBarcode. Home is stored as a plain int and is also offered through Home_Enum, which maps
 * it to the nested HomeOptions enum. Getters use TryGetValue and return null on a missing key,
 * setters use the indexer, and _Definition properties fetch the definition under the same key.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "ReadBarcode")]
    public class ReadBarcode : Activity
    {
        public ReadBarcode(IDirectExecutionSession directExecutionSession) : base(directExecutionSession){}
        internal ReadBarcode(ActivityData dataObject) : base(dataObject) { }
        
        public ReadBarcode(){}
        
        public static string TypeName {get {return "ReadBarcode";}}
        private static DriverModelObjectAttribute Metadata { get { return typeof(Telbezo.Palplus.Integration.Driver.Activities.ReadBarcode).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

        public IModuleReference Target { get { IModuleReference c; if (TryGetValue<IModuleReference>("Target", out c)) return c; return null; } set { this["Target"] = value; } }
        public IParameterDefinition Target_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target"); } }  
        
        public int? Index { get { int c; if (TryGetValue<int>("Index", out c)) return c; return null; } set { this["Index"] = value; } }
        public IParameterDefinition Index_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Index"); } }  
        
        
        /// <summary>
        /// Converts by text: a Home of 3 becomes "3", which Enum.Parse turns into Unchanged, and 1
        /// becomes Source. The setter casts the enum to int and stores it through Home, so
        /// assigning Source stores 1.
        /// </summary>
        public HomeOptions Home_Enum { get {return (HomeOptions)System.Enum.Parse(typeof(HomeOptions), Home.ToString());} set { Home = (int)value; } }
        public int? Home { get { int c; if (TryGetValue<int>("Home", out c)) return c; return null; } set { this["Home"] = value; } }
        public IParameterDefinition Home_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Home"); } }
        
        
        /// <summary>
        /// This is a string parameter, so null means the key was not found.
        /// </summary>
        public string ExpectedBarcode { get { string c; if (TryGetValue<string>("ExpectedBarcode", out c)) return c; return null; } set { this["ExpectedBarcode"] = value; } }
        public IParameterDefinition ExpectedBarcode_Definition { get { return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("ExpectedBarcode"); } }  
        
        
        
        /// <summary>
        /// Only Source (1) and Unchanged (3) are declared here. The values are written out
        /// explicitly, so a stored int keeps its meaning if members are reordered.
        /// </summary>
        public enum HomeOptions
        {
            Unchanged = 3,
            Source = 1,
        }
    }
}
