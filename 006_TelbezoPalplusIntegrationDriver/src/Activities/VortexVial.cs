/*
 * Holds the parameters of a vortex mixing activity: a Source module reference, a VortexMixer
 * module reference, VortexMixerSpeed and Time quantities, and a LeaveDrawerOpen flag. Each
 * parameter is read through the base Activity's TryGetValue, returning null when no value is
 * stored, and written through the indexer under the same key. A _Definition property describes
 * each one by looking its key up in Definition. Source and VortexMixer are separate keys, so they
 * can be set independently, and nothing here checks that both are present.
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
   /// The attribute's name matches TypeName.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "VortexVial")]
   public class VortexVial : Activity
   {
     #region Constructors
      public VortexVial(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal VortexVial(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public VortexVial()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "VortexVial";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           // The [0] read relies on the attribute on this class; inherit false keeps base-class
           // attributes out of the result.
           return (typeof(VortexVial).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
        }
     }
     
     public IModuleReference Source
     {
        get 
        {
           IModuleReference requiredValue;
          
           if (TryGetValue<IModuleReference>("Source", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["Source"] = value;
        }
     }
     
     public IParameterDefinition Source_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Source");
        }
     }
     
     /// <summary>
     /// VortexMixerSpeed and Time are stored as the given Quantity objects; neither getter converts
     /// units or checks for zero or negative values.
     /// </summary>
     public Quantity VortexMixerSpeed
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("VortexMixerSpeed", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["VortexMixerSpeed"] = value;
        }
     }
     
     public IParameterDefinition VortexMixerSpeed_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("VortexMixerSpeed");
        }
     }
     
     /// <summary>
     /// VortexMixer is fetched with the same TryGetValue pattern as Source but under its own key.
     /// </summary>
     public IModuleReference VortexMixer
     {
        get 
        {
           IModuleReference requiredValue;
          
           if (TryGetValue<IModuleReference>("VortexMixer", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["VortexMixer"] = value;
        }
     }
     
     public IParameterDefinition VortexMixer_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("VortexMixer");
        }
     }
     
     public Quantity Time
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("Time", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["Time"] = value;
        }
     }
     
     public IParameterDefinition Time_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Time");
        }
     }
     
     /// <summary>
     /// LeaveDrawerOpen distinguishes true, false and not set, which reads as null.
     /// </summary>
     public Nullable<System.Boolean> LeaveDrawerOpen
     {
        get 
        {
           System.Boolean requiredValue;
          
           // A stored false is returned as false; only a missing key gives null.
           if (TryGetValue<System.Boolean>("LeaveDrawerOpen", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["LeaveDrawerOpen"] = value;
        }
     }
     
     public IParameterDefinition LeaveDrawerOpen_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("LeaveDrawerOpen");
        }
     }
   }
}
