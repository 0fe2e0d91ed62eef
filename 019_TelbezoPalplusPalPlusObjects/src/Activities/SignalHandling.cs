/*
 * Declares the signal activities SetSignal and GetSignalState, both Activity model objects. Each
 * names its signal through a MachineObjectReference under the "Signal" key. SetSignal also carries
 * an int Mode, while GetSignalState has no other parameter. Both use the same constructor pair and
 * reflection-based TypeName as the other activity wrappers.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetSignal")]
    public class SetSignal : ActivityData
	{
		internal SetSignal(ActivityData dataObject) : base(dataObject)
		{
		}

		public SetSignal()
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
                return (typeof(SetSignal).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Signal
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Signal"); }
        }

        /// <summary>
        /// Mode is a plain int; the class defines no named values or range for it.
        /// </summary>
        public ParameterAccessor<int> Mode
        {
            get { return new ParameterAccessor<int>(this, "Mode"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "GetSignalState")]
    public class GetSignalState : ActivityData
	{
		internal GetSignalState(ActivityData dataObject) : base(dataObject)
		{
		}

		public GetSignalState()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        /// <summary>
        /// The type passed to typeof must be the enclosing class, or TypeName would report another
        /// activity's registered name.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(GetSignalState).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Signal
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Signal"); }
        }
	}
}
