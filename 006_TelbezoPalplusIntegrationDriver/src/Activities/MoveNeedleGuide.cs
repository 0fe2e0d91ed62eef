/*
 * Holds the parameters of a needle guide move: a Movement quantity, an AccelerationFactor quantity
 * and an IsRelativeMovement flag, all kept in the base Activity's keyed value store. Each
 * parameter has a getter that returns the stored value, or null when TryGetValue finds none, and a
 * setter that writes through the indexer under the same key. A _Definition property looks up each
 * parameter's definition by that key. These accessors convert no units and check no ranges;
 * Quantity values pass through them unchanged.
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
   /// The attribute name and TypeName spell the same string, which ties this class to its activity
   /// type.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "MoveNeedleGuide")]
   public class MoveNeedleGuide : Activity
   {
     #region Constructors
      public MoveNeedleGuide(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal MoveNeedleGuide(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public MoveNeedleGuide()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "MoveNeedleGuide";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           // Indexing [0] relies on the DriverModelObject attribute above; because inherit is
           // false, only the attribute declared on this class counts.
           return (typeof(MoveNeedleGuide).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
        }
     }
     
     public Quantity Movement
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("Movement", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["Movement"] = value;
        }
     }
     
     public IParameterDefinition Movement_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Movement");
        }
     }
     
     public Quantity AccelerationFactor
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("AccelerationFactor", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["AccelerationFactor"] = value;
        }
     }
     
     public IParameterDefinition AccelerationFactor_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("AccelerationFactor");
        }
     }
     
     /// <summary>
     /// Only the flag is stored; nothing in this class changes Movement based on it.
     /// </summary>
     public Nullable<System.Boolean> IsRelativeMovement
     {
        get 
        {
           System.Boolean requiredValue;
          
           // Null means no flag was stored, which differs from a stored false.
           if (TryGetValue<System.Boolean>("IsRelativeMovement", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["IsRelativeMovement"] = value;
        }
     }
     
     public IParameterDefinition IsRelativeMovement_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("IsRelativeMovement");
        }
     }
   }
}
