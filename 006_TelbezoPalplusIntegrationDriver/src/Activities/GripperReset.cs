/*
 * Declares the activity registered as GripperReset with no parameters of its own. The three
 * constructors do nothing beyond choosing a base Activity constructor, and the class offers only
 * its type name and its reflected attribute.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GripperReset")]
    public class GripperReset : Activity
    {
        #region Constructors

        public GripperReset(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal GripperReset(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public GripperReset()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "GripperReset"; } }

        /// <summary>
        /// Re-reads the attribute by reflection every time; indexing element 0 throws
        /// IndexOutOfRangeException if the class loses the attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(GripperReset).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }

        #endregion
    }
}
