/*
 * Holds the parameters of a plunger move: Movement and Speed as Quantity values and
 * IsRelativeMovement as an optional Boolean. Reading a parameter asks the base Activity's
 * TryGetValue for its key and returns null on a miss. Writing one stores the value through the
 * indexer under the same key, and the _Definition properties look up that key's parameter
 * definition. Each key literal appears three times per parameter, so renaming one means changing
 * all three.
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
   /// The registered activity name is the same string TypeName returns.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "MovePlunger")]
   public class MovePlunger : Activity
   {
     #region Constructors
      public MovePlunger(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal MovePlunger(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public MovePlunger()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "MovePlunger";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           // Reflection runs on each read of Metadata; the typeof filter means the first entry is
           // already the attribute type, so the as cast does not turn it into null.
           return (typeof(MovePlunger).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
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
           
           // On a miss the getter returns null, so a missing Movement is not read as a zero move.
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
     
     public Quantity Speed
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("Speed", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           // Speed is stored as given; no range or sign check happens here.
           this["Speed"] = value;
        }
     }
     
     public IParameterDefinition Speed_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Speed");
        }
     }
     
     public Nullable<System.Boolean> IsRelativeMovement
     {
        get 
        {
           System.Boolean requiredValue;
          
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
