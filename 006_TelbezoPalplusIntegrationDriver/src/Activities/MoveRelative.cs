/*
 * Holds the parameters of a relative move: a ReferencePoint module reference, per-axis MovementX,
 * MovementY and MovementZ quantities, an AccelerationFactor, an integer DrfOption and a
 * ForceDirectMovement flag. Every parameter is read with the base Activity's TryGetValue,
 * returning null when absent, and written through the indexer under the same key. Each one also
 * has a _Definition property that fetches its definition by that key. DrfOption is stored as a raw
 * integer, and DrfOption_Enum layers the nested DrfOptionOptions enum over it, converting through
 * the integer in both directions.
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
   /// Registers the class under the same name TypeName returns.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.ActivityObject, "MoveRelative")]
   public class MoveRelative : Activity
   {
     #region Constructors
      public MoveRelative(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal MoveRelative(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public MoveRelative()
         : base()
     {
     
     }

     #endregion Constructors

     /// <summary>
     /// The members are the integers DrfOption stores: Vel 1, Acc 2, VelAcc 4. The type has no
     /// Flags attribute, so a stored 3 is not shown as Vel and Acc combined but parses to an
     /// unnamed value.
     /// </summary>
     public enum DrfOptionOptions { 
          Vel = 1, Acc = 2, VelAcc = 4 }
     
     public static System.String TypeName
     {
        get 
        {
           return "MoveRelative";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           return (typeof(MoveRelative).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
        }
     }
     
     public IModuleReference ReferencePoint
     {
        get 
        {
           IModuleReference requiredValue;
          
           // A missing ReferencePoint reads as null.
           if (TryGetValue<IModuleReference>("ReferencePoint", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["ReferencePoint"] = value;
        }
     }
     
     public IParameterDefinition ReferencePoint_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("ReferencePoint");
        }
     }
     
     /// <summary>
     /// Each axis has its own key, so any of the three can be unset and read back as null while the
     /// others hold values.
     /// </summary>
     public Quantity MovementX
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("MovementX", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["MovementX"] = value;
        }
     }
     
     public IParameterDefinition MovementX_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("MovementX");
        }
     }
     
     public Quantity MovementY
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("MovementY", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["MovementY"] = value;
        }
     }
     
     public IParameterDefinition MovementY_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("MovementY");
        }
     }
     
     public Quantity MovementZ
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("MovementZ", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["MovementZ"] = value;
        }
     }
     
     public IParameterDefinition MovementZ_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("MovementZ");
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
     
     public DrfOptionOptions DrfOption_Enum
     {
        get 
        {
           // Converts by text: a stored 4 becomes "4", which Enum.Parse maps to VelAcc. With no
           // value stored, the Nullable's ToString yields text that Enum.Parse rejects with
           // ArgumentException. A number other than 1, 2 or 4 parses without error to an unnamed
           // enum value.
           return (DrfOptionOptions)Enum.Parse(typeof(DrfOptionOptions), DrfOption.ToString());
        }
        set
        {
           // Writes the member's integer through DrfOption, so setting VelAcc stores 4 under the
           // "DrfOption" key.
           DrfOption = (int)value;
        }
     }
     /// <summary>
     /// This raw integer is what the value store holds; no check keeps it within the enum's values.
     /// </summary>
     public Nullable<int> DrfOption
     {
        get 
        {
           int requiredValue;
          
           if (TryGetValue<int>("DrfOption", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["DrfOption"] = value;
        }
     }
     
     public IParameterDefinition DrfOption_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("DrfOption");
        }
     }
     
     /// <summary>
     /// As with the other flags, null means no value is stored, which differs from a stored false.
     /// </summary>
     public Nullable<System.Boolean> ForceDirectMovement
     {
        get 
        {
           System.Boolean requiredValue;
          
           if (TryGetValue<System.Boolean>("ForceDirectMovement", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["ForceDirectMovement"] = value;
        }
     }
     
     public IParameterDefinition ForceDirectMovement_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("ForceDirectMovement");
        }
     }
   }
}
