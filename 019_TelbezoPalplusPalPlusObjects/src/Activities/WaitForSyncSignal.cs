/*
 * Declares the WaitForSyncSignal activity, an Activity model object with one
 * MachineObjectReference parameter under the "Signal" key. It uses the same constructor pair and
 * reflection-based TypeName as the other activity wrappers.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "WaitForSyncSignal")]
    public class WaitForSyncSignal : ActivityData
	{
		internal WaitForSyncSignal(ActivityData dataObject) : base(dataObject)
		{
		}

		public WaitForSyncSignal()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(WaitForSyncSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// Shares the "Signal" key name with SetSignal and GetSignalState, but the accessor is
		/// built with this instance.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Signal
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Signal"); }
        }
	}
}
