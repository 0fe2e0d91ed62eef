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
    /// <para>Moves the stepper motor to the position you specify where you set the target position as an absolute position </para> 
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "MoveStepperAbsolute")]
    public class MoveStepperAbsolute : Activity
    {        
         /// <summary> 
        /// Instantiates an Activity as part of a Direct Execution session.
        /// </summary> 
        /// <param name="directExecutionSession">The Direct Execution session to use to run the activity. Use IDirectDriver.CreateExecutionSession() to create an IDirectExecutionSession.</param> 
        public MoveStepperAbsolute(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {}
        
        // This constructor is used internally by generated code. 
        internal MoveStepperAbsolute(ActivityData dataObject): base (dataObject)
        {
        }
    
        /// <summary>
        /// Instantiates an Activity as part of Executable Behavior.
        /// </summary>
        public MoveStepperAbsolute()
        {
        }
        
        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // This value matches the name given in the class attribute, and both must change
            // together.
            get
            {
                return "MoveStepperAbsolute";
            }
        }
        
        /// <summary>
        ///  Gets the metadata for the activity.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads the DriverModelObjectAttribute on this class. Indexing [0] throws if the
                // attribute is removed, and the "as" cast gives null only if another attribute
                // type were first, which the typeof filter prevents.
                DriverModelObjectAttribute metadata = 
                    typeof(MoveStepperAbsolute).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
                // An unset parameter yields null rather than a default reference, so callers can
                // tell "not assigned" from an assigned value.
                if (TryGetValue("Target", out value))
                  return value;
                return null;
		    }

				set 
                {
                    // Assigning null stores null under the key rather than removing it. The string
                    // key must match the parameter name in the activity definition.
                    this["Target"] = value; 
                }
				}
		public IParameterDefinition Target_Definition 
        {
            get 
            {
                // Looks up by the same literal key as the property, so renaming one without the
                // other breaks the link between value and definition.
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
                // A missing Position yields null, not 0.0, so an unset target is never silently
                // treated as a move to zero.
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
                // Velocity carries no mandatory rule here, so null is an expected result when it
                // is left unset.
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
                // Acceleration is optional like Velocity, and null means it was not assigned.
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
                // A missing WaitForTerm yields null, which is distinct from false even though the
                // parameter is marked mandatory.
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
