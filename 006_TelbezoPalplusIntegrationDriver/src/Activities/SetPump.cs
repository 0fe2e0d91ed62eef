/*
 * Holds the parameters of a pump activity: a Target module reference, an integer PumpIndex, a
 * FlowRate quantity and a Boolean State. Each getter asks the base Activity's TryGetValue for its
 * key and returns null on a miss, and each setter assigns through the indexer with the same key.
 * Each _Definition property looks up that parameter's definition by the key. The parameters are
 * independent, so any subset may be set while the rest read back as null.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
   /// <summary>
   /// TypeName repeats this attribute's name string.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "SetPump")]
   public class SetPump : Activity
   {
     #region Constructors
      public SetPump(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal SetPump(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public SetPump()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "SetPump";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           // Reflection reads the attribute anew on each call; the typeof filter and inherit false
           // restrict the result to this class's own DriverModelObject attribute.
           return (typeof(SetPump).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
        }
     }
     
     public IModuleReference Target
     {
        get 
        {
           IModuleReference requiredValue;
          
           if (TryGetValue<IModuleReference>("Target", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           // The setter stores the reference without checking it.
           this["Target"] = value;
        }
     }
     
     public IParameterDefinition Target_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Target");
        }
     }
     
     /// <summary>
     /// PumpIndex is kept as a plain integer with no bound applied here, and an unset index reads
     /// as null, not 0.
     /// </summary>
     public Nullable<int> PumpIndex
     {
        get 
        {
           int requiredValue;
          
           if (TryGetValue<int>("PumpIndex", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["PumpIndex"] = value;
        }
     }
     
     public IParameterDefinition PumpIndex_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("PumpIndex");
        }
     }
     
     /// <summary>
     /// FlowRate passes to the value store unchanged, unit included.
     /// </summary>
     public Quantity FlowRate
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("FlowRate", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["FlowRate"] = value;
        }
     }
     
     public IParameterDefinition FlowRate_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("FlowRate");
        }
     }
     
     /// <summary>
     /// State has three readings: true, false, and null when no value is stored.
     /// </summary>
     public Nullable<System.Boolean> State
     {
        get 
        {
           System.Boolean requiredValue;
          
           if (TryGetValue<System.Boolean>("State", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["State"] = value;
        }
     }
     
     public IParameterDefinition State_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("State");
        }
     }
   }
}
