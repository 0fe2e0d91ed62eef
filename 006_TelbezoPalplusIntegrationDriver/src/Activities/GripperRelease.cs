/*
 * Declares the activity registered as GripperRelease, which carries no parameters beyond those of
 * the Activity base. Each constructor only forwards to a base constructor, and the class exposes
 * just its type name and its reflected attribute.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GripperRelease")]
    public class GripperRelease : Activity
    {
        #region Constructors

        public GripperRelease(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal GripperRelease(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public GripperRelease()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "GripperRelease"; } }

        /// <summary>
        /// Reads the attribute by reflection on each access; an empty result makes element 0 throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(GripperRelease).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }

        #endregion
    }
}
