/*
 * Declares the activity registered as GrabObject, which adds no parameters of its own to the
 * Activity base. Its three constructors only pick a base constructor, and it exposes just its type
 * name and its attribute.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GrabObject")]
    public class GrabObject : Activity
    {
        #region Constructors

        public GrabObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal GrabObject(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public GrabObject()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "GrabObject"; } }

        /// <summary>
        /// Reflects on each access; element 0 throws IndexOutOfRangeException if the attribute is
        /// removed.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(GrabObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }

        #endregion
    }
}
