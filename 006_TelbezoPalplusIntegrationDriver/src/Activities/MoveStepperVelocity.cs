using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

// This code was generated in Gateway Editor.
// Any changes will be overridden at the next generation.
// Namespace:PalPlusDriverObjects
// Version: 2.3.16134.934 

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// <para>Causes the stepper motor to move for as long as you enable it at a velocity that you specified </para> 
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "MoveStepperVelocity")]
    public class MoveStepperVelocity : Activity
    {        
         /// <summary> 
        /// Instantiates an Activity as part of a Direct Execution session.
        /// </summary> 
        /// <param name="directExecutionSession">The Direct Execution session to use to run the activity. Use IDirectDriver.CreateExecutionSession() to create an IDirectExecutionSession.</param> 
        public MoveStepperVelocity(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {}
        
        // This constructor is used internally by generated code. 
        internal MoveStepperVelocity(ActivityData dataObject): base (dataObject)
        {
        }
    
        /// <summary>
        /// Instantiates an Activity as part of Executable Behavior.
        /// </summary>
        public MoveStepperVelocity()
        {
        }
        
        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Must match the attribute name on the class.
                return "MoveStepperVelocity";
            }
        }
        
        /// <summary>
        ///  Gets the metadata for the activity.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws if the class attribute is missing, because of the [0] index.
                DriverModelObjectAttribute metadata = 
                    typeof(MoveStepperVelocity).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
                return metadata;
            }
        }

		/// <summary>
		/// The stepper motor module to move.###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public IModuleReference Target
		{
			get
		    {
                IModuleReference value;
                if (TryGetValue("Target", out value))
                  return value;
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
		/// Select the direction in which the stepper motor moves.###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public DirectionOptions Direction_Enum
		{
            get
		    {
				// Throws when Direction is unset: null.ToString() gives an empty string, which
				// Enum.Parse rejects. An unlisted integer such as 5 parses and comes back as an
				// undefined enum value.
				return (DirectionOptions)Enum.Parse(typeof(DirectionOptions), Direction.ToString());
		    }
            set
            {
				// Stores the enum as its integer, so Positive becomes 1 and Negative becomes 0.
				Direction = (int)value;
            }
		}
		public int? Direction
		{
			get
		    {
                int value;
                // The raw integer store behind Direction_Enum. Null means the direction was never
                // chosen.
                if (TryGetValue("Direction", out value))
                   return value;
                return null;
		    }

				set 
                {
                    this["Direction"] = value; 
                }
				}
		public IParameterDefinition Direction_Definition 
        {
            get 
            {
                return Definition.GetParameterDefinition("Direction");   
            }
        }
		/// <summary>
		/// The velocity of the stepper motor###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public double? Velocity
		{
			get
		    {
                double value;
                // Velocity is mandatory here, but null is still returned when it is absent.
                if (TryGetValue("Velocity", out value))
                   return value;
                return null;
		    }

				set 
                {
                    this["Velocity"] = value; 
                }
				}
		public IParameterDefinition Velocity_Definition 
        {
            get 
            {
                return Definition.GetParameterDefinition("Velocity");   
            }
        }
		/// <summary>
		/// The acceleration of the stepper motor###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public double? Acceleration
		{
			get
		    {
                double value;
                // Acceleration is mandatory here, but null is still returned when it is absent.
                if (TryGetValue("Acceleration", out value))
                   return value;
                return null;
		    }

				set 
                {
                    this["Acceleration"] = value; 
                }
				}
		public IParameterDefinition Acceleration_Definition 
        {
            get 
            {
                return Definition.GetParameterDefinition("Acceleration");   
            }
        }
		/// <summary>
		/// Lists all options for Direction
		/// </summary>
        public enum DirectionOptions
	    {
            /// <summary>
            /// These numeric values are what gets stored in the Direction parameter, so changing
            /// them changes the stored meaning.
            /// </summary>
            Positive = 1,
Negative = 0,
				}
	}
}
