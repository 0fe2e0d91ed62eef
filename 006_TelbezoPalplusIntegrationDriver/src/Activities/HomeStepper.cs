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
    /// <para>Moves the stepper motor to the position on the axis where you specified home as the direction of post direction </para> 
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "HomeStepper")]
    public class HomeStepper : Activity
    {        
         /// <summary> 
        /// Instantiates an Activity as part of a Direct Execution session.
        /// </summary> 
        /// <param name="directExecutionSession">The Direct Execution session to use to run the activity. Use IDirectDriver.CreateExecutionSession() to create an IDirectExecutionSession.</param> 
        public HomeStepper(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {}
        
        // This constructor is used internally by generated code. 
        internal HomeStepper(ActivityData dataObject): base (dataObject)
        {
        }
    
        /// <summary>
        /// Instantiates an Activity as part of Executable Behavior.
        /// </summary>
        public HomeStepper()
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
                return "HomeStepper";
            }
        }
        
        /// <summary>
        ///  Gets the metadata for the activity.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // The [0] index throws if the class attribute is removed.
                DriverModelObjectAttribute metadata = 
                    typeof(HomeStepper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
                return metadata;
            }
        }

		/// <summary>
		/// The stepper motor module to home.###Validation Rule(s): This Property is Mandatory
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
				// Throws when Direction is unset, because the empty string from a null int? cannot
				// be parsed. Any other integer parses even if it is not a listed option.
				return (DirectionOptions)Enum.Parse(typeof(DirectionOptions), Direction.ToString());
		    }
            set
            {
				// Positive is stored as 1 and Negative as 0.
				Direction = (int)value;
            }
		}
		public int? Direction
		{
			get
		    {
                int value;
                // A missing Direction yields null, which the enum view above cannot handle.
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
                // Velocity is mandatory, but null is still returned when it is unset.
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
		/// Lists all options for Direction
		/// </summary>
        public enum DirectionOptions
	    {
            /// <summary>
            /// Stored as the integer in Direction, so these numbers must not be renumbered.
            /// </summary>
            Positive = 1,
Negative = 0,
				}
	}
}
