/*
 * Defines the rotator activities SetRotator, PauseRotator and ResumeRotator, each registered under
 * its own class name as an Activity model object. All three take a MachineObjectReference under
 * the "Target" key. SetRotator adds Speed, a bool State and OnTime/OffTime values. Each property
 * getter returns a new ParameterAccessor bound to the instance, and TypeName is read from the
 * attribute by reflection.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetRotator")]
    public class SetRotator : ActivityData
	{
		/// <summary>
		/// Hands the existing ActivityData to the base constructor so it can be viewed through
		/// SetRotator's typed properties.
		/// </summary>
		internal SetRotator(ActivityData dataObject) : base(dataObject)
		{
		}

		public SetRotator()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Reflection runs on every access with no caching. Because inherit is false, an attribute
        /// on ActivityData is never picked up in place of this one.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(SetRotator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        public ParameterAccessor<bool> State
        {
            get { return new ParameterAccessor<bool>(this, "State"); }
        }

        /// <summary>
        /// OnTime and OffTime are separate double keys beside the bool State. The class sets no
        /// range for them and no relation between them.
        /// </summary>
        public ParameterAccessor<double> OnTime
        {
            get { return new ParameterAccessor<double>(this, "OnTime"); }
        }

        public ParameterAccessor<double> OffTime
        {
            get { return new ParameterAccessor<double>(this, "OffTime"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "PauseRotator")]
    public class PauseRotator : ActivityData
	{
		internal PauseRotator(ActivityData dataObject) : base(dataObject)
		{
		}

		public PauseRotator()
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
                return (typeof(PauseRotator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "ResumeRotator")]
    public class ResumeRotator : ActivityData
	{
		internal ResumeRotator(ActivityData dataObject) : base(dataObject)
		{
		}

		public ResumeRotator()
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
                return (typeof(ResumeRotator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
	}
}
