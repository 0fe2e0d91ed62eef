/*
 * Exposes the parameters of the "PenetrateWithBottomSense" activity as typed properties over the
 * base Activity's named values. Each getter reads its key through TryGetValue and falls back to
 * null, and each setter stores through the base indexer. The attribute-derived TypeName identifies
 * the activity type without needing an instance.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using System;

    /// <summary>
    /// Metadata looks this attribute up by reflection, so it must stay on the class for TypeName to
    /// work.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateWithBottomSense")]
    public class PenetrateWithBottomSense : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public PenetrateWithBottomSense(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal PenetrateWithBottomSense(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public PenetrateWithBottomSense()
        {
        }

        /// <summary>
        /// Null when "Target" is absent or cannot be read as an IModuleReference.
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
		/// Stored as an int and lifted to int? on read: a stored 0 reads as 0, and only a failed
		/// lookup reads as null.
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
		/// Returned as stored; no range check against SearchDistance or anything else happens here.
		/// </summary>
		public Quantity HeightFromBottom
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("HeightFromBottom", out quantity) ? quantity : null);
            }
            set
            {
                base["HeightFromBottom"] = value;
            }
        }

		/// <summary>
		/// Kept under the plain key "Speed", not "PenetrationSpeed" as in the other activities, so
		/// code that copies values between activity types must map the name.
		/// </summary>
		public Quantity Speed
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("Speed", out quantity) ? quantity : null);
            }
            set
            {
                base["Speed"] = value;
            }
        }

		/// <summary>
		/// Null until something sets "SearchDistance".
		/// </summary>
		public Quantity SearchDistance
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("SearchDistance", out quantity) ? quantity : null);
            }
            set
            {
                base["SearchDistance"] = value;
            }
        }

        /// <summary>
        /// Repeats the reflection on every access, and the inherit flag is false, so only this
        /// class's own attribute is found.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(PenetrateWithBottomSense).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        /// <summary>
        /// Gives the Name carried by the attribute above, read through Metadata.
        /// </summary>
        public static string TypeName
		{
            get
            {
                return Metadata.Name;
            }
        }
    }
}
