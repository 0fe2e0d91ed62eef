/*
 * Exposes the two parameters of the "PenetrateWithConstForce" activity, a target module and an
 * index, as nullable properties over named values in the base Activity. Reads fall back to null
 * when TryGetValue fails, and writes go through the base indexer.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using System;

    /// <summary>
    /// TypeName depends on this attribute being present; Metadata indexes the first match.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateWithConstForce")]
    public class PenetrateWithConstForce : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public PenetrateWithConstForce(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal PenetrateWithConstForce(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public PenetrateWithConstForce()
        {
        }

        /// <summary>
        /// Callers get null, not an exception, when "Target" has not been set.
        /// </summary>
        public IModuleReference Target
		{
            get
            {
                IModuleReference reference;
                return (base.TryGetValue<IModuleReference>("Target", out reference) ? reference : null);
            }
            set
            {
                base["Target"] = value;
            }
        }

		/// <summary>
		/// An int lifted to int?, so 0 is a real value and null means the key was not found.
		/// </summary>
		public int? Index
		{
            get
            {
                int value;
                return (base.TryGetValue<int>("Index", out value) ? ((int?) value) : null);
            }
            set
            {
                base["Index"] = value;
            }
        }

        /// <summary>
        /// Looks up the attribute by reflection on each read, with no caching.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(PenetrateWithConstForce).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        public static string TypeName
		{
            get
            {
                return Metadata.Name;
            }
        }
    }
}
