/*
 * Describes an activity that carries a module reference Target and an optional Boolean Capped,
 * each read and written through the base Activity's keyed value store. Getters ask TryGetValue for
 * the key and fall back to null, and setters assign through the indexer with the same key. Each
 * _Definition property fetches that parameter's definition by the same string, so the three
 * spellings of a key must stay identical.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
   [DriverModelObject(DriverModelObjectType.ActivityObject, "GLSSetLinerState")]
   public class GLSSetLinerState : Activity
   {
     #region Constructors
      public GLSSetLinerState(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal GLSSetLinerState(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public GLSSetLinerState()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "GLSSetLinerState";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           return (typeof(GLSSetLinerState).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
        }
     }
     
     public IModuleReference Target
     {
        get 
        {
           IModuleReference requiredValue;
          
           // A failed lookup yields null rather than a default, so callers can tell an unset
           // Target from a set one.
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
     /// Nullable, so three readings exist: true, false, and null when no Capped value is stored; a
     /// stored false comes back as false, not null.
     /// </summary>
     public Nullable<System.Boolean> Capped
     {
        get 
        {
           System.Boolean requiredValue;
          
           if (TryGetValue<System.Boolean>("Capped", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           // The nullable value goes to the indexer as it is, null included.
           this["Capped"] = value;
        }
     }
     
     public IParameterDefinition Capped_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Capped");
        }
     }
   }
}
