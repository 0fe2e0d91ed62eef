/*
 * Declares the activity registered as GripperGrip with no parameters of its own. The three
 * constructors only choose a base Activity constructor, and the class exposes its type name and
 * its reflected attribute.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "GripperGrip")]
    public class GripperGrip : Activity
    {
        #region Constructors

        public GripperGrip(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
            
        }

        internal GripperGrip(ActivityData dataObject) : base(dataObject)
        {
            
        }

        public GripperGrip()
        {
            
        }

        #endregion

        #region Properties

        public static string TypeName { get { return "GripperGrip"; } }

        /// <summary>
        /// Fetched by reflection on every access; element 0 throws IndexOutOfRangeException if the
        /// attribute is removed from the class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return ((DriverModelObjectAttribute[])typeof(GripperGrip).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; } }

        #endregion
    }
}
