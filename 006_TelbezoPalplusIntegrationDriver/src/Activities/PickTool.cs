/*
 * Describes an activity with a single parameter, Slot, a module reference kept in the base
 * Activity's keyed value store. The getter returns the stored reference, or null when TryGetValue
 * finds none, and the setter writes through the indexer. Slot_Definition fetches the parameter
 * definition, and all three use the key "Slot". The three constructors only forward their
 * argument, if any, to the base class.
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
   /// The activity type name here and in TypeName are the same string.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "PickTool")]
   public class PickTool : Activity
   {
     #region Constructors
      public PickTool(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal PickTool(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public PickTool()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "PickTool";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           // Only attributes declared on PickTool itself are considered, because inherit is false.
           return (typeof(PickTool).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
        }
     }
     
     public IModuleReference Slot
     {
        get 
        {
           IModuleReference requiredValue;
          
           if (TryGetValue<IModuleReference>("Slot", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["Slot"] = value;
        }
     }
     
     public IParameterDefinition Slot_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Slot");
        }
     }
   }
}
