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
    /// <para>Moves the stepper motor to the position you specify where you set the target position as a relative position </para> 
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "MoveStepperRelative")]
    public class MoveStepperRelative : Activity
    {        
         /// <summary> 
        /// Instantiates an Activity as part of a Direct Execution session.
        /// </summary> 
        /// <param name="directExecutionSession">The Direct Execution session to use to run the activity. Use IDirectDriver.CreateExecutionSession() to create an IDirectExecutionSession.</param> 
        public MoveStepperRelative(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {}
        
        // This constructor is used internally by generated code. 
        internal MoveStepperRelative(ActivityData dataObject): base (dataObject)
        {
        }
    
        /// <summary>
        /// Instantiates an Activity as part of Executable Behavior.
        /// </summary>
        public MoveStepperRelative()
        {
        }
        
        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Must stay identical to the attribute name on this class.
                return "MoveStepperRelative";
            }
        }
        
        /// <summary>
        ///  Gets the metadata for the activity.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the DriverModelObjectAttribute is taken off
                // this class, because of the [0] index.
                DriverModelObjectAttribute metadata = 
                    typeof(MoveStepperRelative).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
                // Null means the target module was never assigned, and this class does no
                // validation of its own.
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
		/// The position to where you want to move the stepper motor. This position can be negative.###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public double? Position
		{
			get
		    {
                double value;
                // Position is read as a double offset. Null means unset, and a negative value is
                // allowed by the definition text.
                if (TryGetValue("Position", out value))
                   return value;
                return null;
		    }

				set 
                {
                    this["Position"] = value; 
                }
				}
		public IParameterDefinition Position_Definition 
        {
            get 
            {
                return Definition.GetParameterDefinition("Position");   
            }
        }
		/// <summary>
		/// The velocity of the stepper motor.
		/// </summary>
		public double? Velocity
		{
			get
		    {
                double value;
                // An optional Velocity gives null when absent, and no default is supplied by this
                // wrapper.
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
		/// The acceleration of the stepper motor.
		/// </summary>
		public double? Acceleration
		{
			get
		    {
                double value;
                // Acceleration is optional, and null is passed through unchanged.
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
		/// Waits until the stepper motor passes through both points: the deceleration ramp immediately passes the negative position value and the velocity value is zero.###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public bool? WaitForTerm
		{
			get
		    {
                bool value;
                // Null here means the wait flag was never set, which is not the same as false.
                if (TryGetValue("WaitForTerm", out value))
                   return value;
                return null;
		    }

				set 
                {
                    this["WaitForTerm"] = value; 
                }
				}
		public IParameterDefinition WaitForTerm_Definition 
        {
            get 
            {
                return Definition.GetParameterDefinition("WaitForTerm");   
            }
        }
	}
}
