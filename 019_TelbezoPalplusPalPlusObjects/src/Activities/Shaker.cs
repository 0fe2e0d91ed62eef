/*
 * Provides agitator counterparts of the rotator activities: SetAgitator, PauseAgitator and
 * ResumeAgitator. Their device is named under the "Agitator" key instead of "Target". SetAgitator
 * carries the same Speed, State, OnTime and OffTime parameters as SetRotator, plus an int Timer.
 * Every class wraps or creates ActivityData and hands out a fresh ParameterAccessor on each
 * property get.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetAgitator")]
    public class SetAgitator : ActivityData
	{
		internal SetAgitator(ActivityData dataObject) : base(dataObject)
		{
		}

		public SetAgitator()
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
                // The attribute's Name, "SetAgitator", is what TypeName returns. Renaming the
                // class without editing the attribute leaves TypeName unchanged.
                return (typeof(SetAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        /// <summary>
        /// The device reference uses the key "Agitator", not the "Target" key of SetRotator, so the
        /// two activities do not share the key for their device.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Agitator
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Agitator"); }
        }

        public ParameterAccessor<bool> State
        {
            get { return new ParameterAccessor<bool>(this, "State"); }
        }

        public ParameterAccessor<double> OnTime
        {
            get { return new ParameterAccessor<double>(this, "OnTime"); }
        }

        public ParameterAccessor<double> OffTime
        {
            get { return new ParameterAccessor<double>(this, "OffTime"); }
        }

        /// <summary>
        /// Timer uses the same int key as StartTimer and WaitForTimer. This accessor, however, is
        /// built with the SetAgitator instance itself.
        /// </summary>
        public ParameterAccessor<int> Timer
        {
            get { return new ParameterAccessor<int>(this, "Timer"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "PauseAgitator")]
    public class PauseAgitator : ActivityData
	{
		internal PauseAgitator(ActivityData dataObject) : base(dataObject)
		{
		}

		public PauseAgitator()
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
                return (typeof(PauseAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Agitator
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Agitator"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "ResumeAgitator")]
    public class ResumeAgitator : ActivityData
	{
		internal ResumeAgitator(ActivityData dataObject) : base(dataObject)
		{
		}

		public ResumeAgitator()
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
                return (typeof(ResumeAgitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Agitator
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Agitator"); }
        }
	}
}
