/*
 * Holds the parameters of a push activity: a Target module reference, an integer Index, and Force
 * and SearchDistance quantities. Every getter calls the base Activity's TryGetValue with its key
 * and returns null on a miss, and every setter writes through the indexer with the same key. Every
 * _Definition property fetches that key's parameter definition. The only state is the base class's
 * value store; this class adds no fields of its own.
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
   /// Registered under the same name TypeName returns.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "PushObject")]
   public class PushObject : Activity
   {
     #region Constructors
      public PushObject(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal PushObject(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public PushObject()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "PushObject";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           // The [0] index depends on the attribute declared on this class; without it every
           // Metadata read would throw.
           return (typeof(PushObject).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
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
     /// Index is a nullable integer, so an unset index reads as null instead of 0; no range is
     /// enforced here, and negative numbers are stored as given.
     /// </summary>
     public Nullable<int> Index
     {
        get 
        {
           int requiredValue;
          
           if (TryGetValue<int>("Index", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           // A null assigned here goes to the indexer as it is.
           this["Index"] = value;
        }
     }
     
     public IParameterDefinition Index_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Index");
        }
     }
     
     /// <summary>
     /// Force and SearchDistance keep their Quantity objects as given; neither getter converts
     /// units.
     /// </summary>
     public Quantity Force
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("Force", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["Force"] = value;
        }
     }
     
     public IParameterDefinition Force_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Force");
        }
     }
     
     public Quantity SearchDistance
     {
        get 
        {
           // SearchDistance reads back null until it has been set.
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("SearchDistance", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["SearchDistance"] = value;
        }
     }
     
     public IParameterDefinition SearchDistance_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("SearchDistance");
        }
     }
   }
}
