/*
 * Declares the activity registered as ReleaseObject, which adds no parameters to the Activity
 * base. Its three constructors only forward to a base constructor, and it exposes its type name
 * and its reflected attribute.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "ReleaseObject")]
    public class ReleaseObject : Activity
    {
        #region Constructors

        public ReleaseObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal ReleaseObject(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public ReleaseObject()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "ReleaseObject"; } }

        /// <summary>
        /// Reflection runs on each access; if the attribute is taken off the class, element 0
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(ReleaseObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }

        #endregion
    }
}
