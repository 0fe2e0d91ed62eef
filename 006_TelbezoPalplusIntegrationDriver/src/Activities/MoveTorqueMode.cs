/*
 * Holds the parameters of a torque-mode move: an Axis chosen by integer, plus Distance,
 * TorqueCurrent and Speed as Quantity values. Each parameter is read through the base Activity's
 * TryGetValue, with null for a missing key, and written through the indexer. A _Definition
 * property describes each parameter using the same key string. Axis is stored as an integer, and
 * Axis_Enum converts it to and from the nested AxisOptions enum.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
   [DriverModelObject(DriverModelObjectType.ActivityObject, "MoveTorqueMode")]
   public class MoveTorqueMode : Activity
   {
     #region Constructors
      public MoveTorqueMode(IDirectExecutionSession directExecutionSession)
         : base(directExecutionSession)
     {
     
     }
     internal MoveTorqueMode(PalPlusApi.ActivityData dataObject)
         : base(dataObject)
     {
     
     }
      
     public MoveTorqueMode()
         : base()
     {
     
     }

     #endregion Constructors

     /// <summary>
     /// The integers stored in Axis map as X 1, Y 2, Z 3, V 4 and W 5; no member has the value 0.
     /// </summary>
     public enum AxisOptions { 
          X = 1, Y = 2, Z = 3, V = 4, W = 5 }
     
     public static System.String TypeName
     {
        get 
        {
           return "MoveTorqueMode";
        }
     }
     
     private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
     {
        get
        {
           return (typeof(MoveTorqueMode).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false))[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute;
        }
     }
     
     public AxisOptions Axis_Enum
     {
        get 
        {
           // Converts via text: a stored 3 becomes "3", which parses to Z. When Axis holds no
           // value, the Nullable's ToString yields text that Enum.Parse rejects with
           // ArgumentException. A stored integer outside 1 to 5 comes back as an unnamed
           // AxisOptions value rather than an error.
           return (AxisOptions)Enum.Parse(typeof(AxisOptions), Axis.ToString());
        }
        set
        {
           // Stores the member's integer, so Axis_Enum = AxisOptions.W leaves 5 under the "Axis"
           // key.
           Axis = (int)value;
        }
     }
     /// <summary>
     /// Holds the raw number; Axis_Enum reads and writes through this property.
     /// </summary>
     public Nullable<int> Axis
     {
        get 
        {
           int requiredValue;
          
           if (TryGetValue<int>("Axis", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["Axis"] = value;
        }
     }
     
     public IParameterDefinition Axis_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Axis");
        }
     }
     
     public Quantity Distance
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("Distance", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["Distance"] = value;
        }
     }
     
     public IParameterDefinition Distance_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("Distance");
        }
     }
     
     /// <summary>
     /// TorqueCurrent, like Distance and Speed, is passed to the value store unchanged, so its unit
     /// is whatever the Quantity carries.
     /// </summary>
     public Quantity TorqueCurrent
     {
        get 
        {
           Quantity requiredValue;
          
           if (TryGetValue<Quantity>("TorqueCurrent", out requiredValue))
           {
              return requiredValue;
           }
           
           return null;
        }
        set
        {
           this["TorqueCurrent"] = value;
        }
     }
     
     public IParameterDefinition TorqueCurrent_Definition
     {
        get 
        {
           return Definition.GetParameterDefinition("TorqueCurrent");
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
   }
}
