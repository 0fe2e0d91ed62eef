/*
 * Exposes one activity type of the driver model as a typed object whose only parameter, Target, is
 * a module reference kept in the base Activity's keyed value store under the string "Target". The
 * three constructors forward a direct execution session, a PalPlusApi.ActivityData record, or
 * nothing to the base class. The getter, the setter and the definition lookup all use that same
 * key.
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
   /// The name in this attribute matches TypeName, so both identify this activity by the same
   /// string.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "GLSIsLinerCapped")]
   public class GLSIsLinerCapped : Activity
   {
     #region Constructors
      public GLSIsLinerCapped(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal GLSIsLinerCapped(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public GLSIsLinerCapped()
         : base()
     {
     
     }

     #endregion Constructors

     public static System.String TypeName
     {
        get 
        {
           return "GLSIsLinerCapped";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           // Reads the attribute from this exact class with inherit set to false and takes the
           // first entry, so index zero depends on the DriverModelObject attribute declared above.
           return (typeof(GLSIsLinerCapped).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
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
   }
}
