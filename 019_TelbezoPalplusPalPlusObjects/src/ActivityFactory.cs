/*
 * Creates typed activity wrappers in two ways. One builds a fresh instance and attaches the
 * activity description that the data service returns for the type's ModelObject name. The other
 * wraps an existing activity through the type's non-public constructor that takes an ActivityData.
 * Both paths read the first ModelObject attribute on the type and throw InvalidOperationException
 * when the type has none.
 */
using System;
using System.Reflection;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Factory for creating Activities based on their name.
    /// </summary>
    public class ActivityFactory
    {
        readonly IMachineDataService dataService;
        
        /// <summary>
        /// Rejecting null here means the instance Create can always forward a usable service to the
        /// static overload.
        /// </summary>
        public ActivityFactory(IMachineDataService dataService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            this.dataService = dataService;
        }

        /// <summary>
        /// Creates new instance of an activity for the specified ModelObject.
        /// </summary>
        public TActivity Create<TActivity>() where TActivity : ActivityData, new()
        {
            return Create<TActivity>(dataService);
        }
        
        /// <summary>
        /// Creates new instance of an activity for the specified ModelObject.
        /// </summary>
        /// <param name="machineDataService">Machine data service.</param>
        public static TActivity Create<TActivity>(IMachineDataService machineDataService) where TActivity : ActivityData, new()
        {
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }

            // Passing true also accepts a ModelObject attribute inherited from a base type; when
            // several exist, only the first is read.
            object[] attributes = typeof(TActivity).GetCustomAttributes(typeof(ModelObjectAttribute), true);
            if (attributes.Length > 0)
            {
                ModelObjectAttribute metadata = attributes[0] as ModelObjectAttribute;
                IActivityDescriptionData description = machineDataService.GetActivityDescription(metadata.Name);
                
                // A null description means the data service has no activity registered under that
                // name.
                if (null == description)
                {
                    throw new PalInvalidResourceException(string.Format("The specified type {0} is unavailable.", metadata.Name));
                }

                // The public parameterless constructor runs first, then the initializer attaches
                // the looked-up description.
                return new TActivity()
                {
                    ActivityDescription = description
                };
            }
            
            throw new InvalidOperationException("Unsupported ActivityType specified.");
        }

        /// <summary>
        /// Creates new instance of an activity for the specified ModelObject.
        /// </summary>
        /// <param name="other">The Activity object to be cast</param>
        public static TActivity Create<TActivity>(IActivityData other) where TActivity : IActivityData
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            object[] attributes = typeof(TActivity).GetCustomAttributes(typeof(ModelObjectAttribute), true);
            if (attributes.Length > 0)
            {
                ModelObjectAttribute metadata = (ModelObjectAttribute)attributes[0];
                // String != is a case-sensitive ordinal comparison, so wrapping an activity named
                // GSTReleaseObject as GSTGrabObject throws here.
                if (metadata.Name != other.ActivityName)
                {
                    throw new PalInvalidResourceException("The specified Activity is not compatible with the requested type.");
                }

                // This finds constructors such as internal GLSCapLiner(ActivityData), which hand
                // the existing data to the base ActivityData.
                ConstructorInfo constructor = typeof(TActivity).GetConstructor(
                    BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance,
                    null,
                    new Type[] { typeof(ActivityData) },
                    null);

                return (TActivity)constructor.Invoke(new object[] { other });
            }

            throw new InvalidOperationException("Unsupported Activity Type specified.");
        }
    }
}
