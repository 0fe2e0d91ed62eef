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
    /// <para>Stops the movement of the stepper motor </para> 
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "StopStepper")]
    public class StopStepper : Activity
    {        
         /// <summary> 
        /// Instantiates an Activity as part of a Direct Execution session.
        /// </summary> 
        /// <param name="directExecutionSession">The Direct Execution session to use to run the activity. Use IDirectDriver.CreateExecutionSession() to create an IDirectExecutionSession.</param> 
        public StopStepper(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {}
        
        // This constructor is used internally by generated code. 
        internal StopStepper(ActivityData dataObject): base (dataObject)
        {
        }
    
        /// <summary>
        /// Instantiates an Activity as part of Executable Behavior.
        /// </summary>
        public StopStepper()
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
                return "StopStepper";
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
                    typeof(StopStepper).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
                return metadata;
            }
        }

		/// <summary>
		/// The stepper motor module to stop.###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public IModuleReference Target
		{
			get
		    {
                IModuleReference value;
                // Null means the target module was not assigned, and no check is made here.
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
		/// Waits until the stepper motor passes through both points: the deceleration ramp immediately passes the negative position value and the velocity value is zero.###Validation Rule(s): This Property is Mandatory
		/// </summary>
		public bool? WaitForTerm
		{
			get
		    {
                bool value;
                // Null here means the wait flag was unset, which differs from false.
                if (TryGetValue("WaitForTerm", out value))
                   return value;
                return null;
		    }

				set 
                {
                    // The key must match the definition name, as in WaitForTerm_Definition below.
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
