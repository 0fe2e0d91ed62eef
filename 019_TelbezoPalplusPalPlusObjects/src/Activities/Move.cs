/*
 * Defines two motion activities. Move carries a Vector destination plus speed, timeout, strategy
 * and part settings. MoveToHome has no parameters at all. Both use the shared pattern: an internal
 * wrapping constructor, a public empty constructor, and a TypeName taken from the ModelObject
 * attribute.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "Move")]
    public class Move : ActivityData
	{
		internal Move(ActivityData dataObject) : base(dataObject)
		{
		}

		public Move()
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
                return (typeof(Move).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// Destination is a Vector, whereas most other activities in this namespace name a
		/// MachineObjectReference.
		/// </summary>
		public ParameterAccessor<Vector> Destination
        {
            get { return new ParameterAccessor<Vector>(this, "Destination"); }
        }

        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }

        public ParameterAccessor<double> MovementTimeout
        {
            get { return new ParameterAccessor<double>(this, "MovementTimeout"); }
        }

        /// <summary>
        /// ForceStrategy and Strategy are separate keys. The bool and the int are exposed
        /// independently, and nothing in this class ties one to the other.
        /// </summary>
        public ParameterAccessor<bool> ForceStrategy
        {
            get { return new ParameterAccessor<bool>(this, "ForceStrategy"); }
        }

        public ParameterAccessor<int> Strategy
        {
            get { return new ParameterAccessor<int>(this, "Strategy"); }
        }

        public ParameterAccessor<int> Part
        {
            get { return new ParameterAccessor<int>(this, "Part"); }
        }
	}

    /// <summary>
    /// MoveToHome declares no ParameterAccessor properties, so only its registered type identity
    /// distinguishes it.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveToHome")]
    public class MoveToHome : ActivityData
	{
		internal MoveToHome(ActivityData dataObject) : base(dataObject)
		{
		}

		public MoveToHome()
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
                return (typeof(MoveToHome).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
	}
}
