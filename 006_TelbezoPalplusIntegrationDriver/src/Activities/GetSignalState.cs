/*
 * Declares a driver activity whose only parameter is a module reference held under the key
 * "Signal" in the base activity's parameter store. The class attribute and TypeName carry the same
 * name string. Each typed accessor reads and writes the base store under a key formed by nameof,
 * so the property name is also the stored key and the definition key.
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
    /// The name given here matches the literal returned by TypeName; changing one without the other
    /// makes them differ.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GetSignalState")]
    public class GetSignalState : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
    {
        public GetSignalState(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        { }

        internal GetSignalState(ActivityData dataObject)
            : base(dataObject)
        { }

        /// <summary>
        /// Constructor used for deserialization
        /// DO NOT REMOVE!!!
        /// </summary>
        public GetSignalState() : base() { }

        /// <summary>
        /// Displayed name of internal driver objects for UI rendering.
        /// </summary>
        /// <returns>Display string representing this command.</returns>
        public static string TypeName
        {
            get
            {
                return "GetSignalState";
            }
        }

        #region DriverModelObjectBase Members

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, so only attributes declared on this exact class are read, and
                // the reflection repeats on each access.
                object[] attr = typeof(GetSignalState).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return ((attr != null) && (attr.Length > 0)) ? (attr[0] as DriverModelObjectAttribute) : null;
            }
        }

        #endregion

        #region Properties

        public IModuleReference Signal
        {
            get
            {
                IModuleReference parameter_Signal;
                // When TryGetValue reports no value, the getter returns null instead of throwing,
                // so an unset Signal reads as null.
                if (base.TryGetValue<IModuleReference>(nameof(Signal), out parameter_Signal))
                    return parameter_Signal;
                return null;
            }
            set
            {
                base[nameof(Signal)] = value;
            }
        }
        public IParameterDefinition Signal_Definition => Definition.GetParameterDefinition(nameof(Signal));
        #endregion
    }
}
