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
    /// <para>Check the status of the stepper motor whether the motor is moving or not </para> 
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "IsStepperMoving")]
    public class IsStepperMoving : Activity
    {        
         /// <summary> 
        /// Instantiates an Activity as part of a Direct Execution session.
        /// </summary> 
        /// <param name="directExecutionSession">The Direct Execution session to use to run the activity. Use IDirectDriver.CreateExecutionSession() to create an IDirectExecutionSession.</param> 
        public IsStepperMoving(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {}
        
        // This constructor is used internally by generated code. 
        internal IsStepperMoving(ActivityData dataObject): base (dataObject)
        {
        }
    
        /// <summary>
        /// Instantiates an Activity as part of Executable Behavior.
        /// </summary>
        public IsStepperMoving()
        {
        }
        
        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Must stay identical to the attribute name on the class.
                return "IsStepperMoving";
            }
        }
        
        /// <summary>
        ///  Gets the metadata for the activity.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Throws IndexOutOfRangeException if the DriverModelObjectAttribute is removed
                // from this class.
                DriverModelObjectAttribute metadata = 
                    typeof(IsStepperMoving).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
                return metadata;
            }
        }

		/// <summary>
		/// The target represents an instance of a device object that must have an OuputValue interface property defined
		/// </summary>
		public IModuleReference Target
		{
			get
		    {
                IModuleReference value;
                // This is the only parameter of this activity. Null means no module was assigned.
                if (TryGetValue("Target", out value))
                  return value;
                return null;
		    }

				set 
                {
                    // Null is stored as a value and is not treated as a removal.
                    this["Target"] = value; 
                }
				}
		public IParameterDefinition Target_Definition 
        {
            get 
            {
                // Uses the same "Target" key as the property above.
                return Definition.GetParameterDefinition("Target");   
            }
        }
	}
}
