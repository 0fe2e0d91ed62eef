/*
 * Declares a driver activity with one parameter, Target, a module reference kept in the base
 * activity's parameter store. The property and its definition lookup both key on nameof(Target).
 * Construction goes through the base class with a direct execution session, activity data, or no
 * argument.
 */
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.PalPlusApi;
using System.Runtime.CompilerServices;
using Telbezo.Palplus.Integration.Driver.Direct;


namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The name registered here repeats TypeName's literal; the two must be kept equal by hand.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SwitchOffHeater")]
    public class SwitchOffHeater : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
    {
        public SwitchOffHeater(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        { }

        internal SwitchOffHeater(ActivityData dataObject)
            : base(dataObject)
        { }

        /// <summary>
        /// Constructor used for deserialization
        /// DO NOT REMOVE!!!
        /// </summary>
        public SwitchOffHeater() : base() { }

        /// <summary>
        /// Displayed name of internal driver objects for UI rendering.
        /// </summary>
        /// <returns>Display string representing this command.</returns>
        public static string TypeName
        {
            get
            {
                return "SwitchOffHeater";
            }
        }

        #region DriverModelObjectBase Members

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // With inherit false, only an attribute on SwitchOffHeater itself is found;
                // reflection reruns on every read.
                object[] attr = typeof(SwitchOffHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return ((attr != null) && (attr.Length > 0)) ? (attr[0] as DriverModelObjectAttribute) : null;
            }
        }

        #endregion

        #region Properties

        public IModuleReference Target
        {
            get
            {
                IModuleReference parameter_Target;
                // When no Target has been stored, the getter returns null instead of throwing.
                if (base.TryGetValue<IModuleReference>(nameof(Target), out parameter_Target))
                    return parameter_Target;
                return null;
            }
            set
            {
                // Writes under the same key the getter and Target_Definition use, so renaming the
                // property changes that key.
                base[nameof(Target)] = value;
            }
        }
        public IParameterDefinition Target_Definition => Definition.GetParameterDefinition(nameof(Target));
        #endregion
    }
}
