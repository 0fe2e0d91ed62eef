/*
 * Declares two timer activities, WaitForTimer and StartTimer, both registered as Activity model
 * objects. They follow the shared wrapper pattern: two constructors, a TypeName read by
 * reflection, and accessors created on each get. Both expose an int parameter under the same
 * "Timer" key.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "WaitForTimer")]
    public class WaitForTimer : ActivityData
	{
		internal WaitForTimer(ActivityData dataObject) : base(dataObject)
		{
		}

		public WaitForTimer()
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
                // The as cast cannot yield null here, because GetCustomAttributes was asked only
                // for ModelObjectAttribute instances.
                return (typeof(WaitForTimer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<int> Timer
        {
            get { return new ParameterAccessor<int>(this, "Timer"); }
        }

        /// <summary>
        /// Time and Tolerance are typed double while Timer is typed int. The generic argument alone
        /// fixes the value type of each accessor.
        /// </summary>
        public ParameterAccessor<double> Time
        {
            get { return new ParameterAccessor<double>(this, "Time"); }
        }

        public ParameterAccessor<double> Tolerance
        {
            get { return new ParameterAccessor<double>(this, "Tolerance"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "StartTimer")]
    public class StartTimer : ActivityData
	{
		internal StartTimer(ActivityData dataObject) : base(dataObject)
		{
		}

		public StartTimer()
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
                return (typeof(StartTimer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<int> Timer
        {
            get { return new ParameterAccessor<int>(this, "Timer"); }
        }
	}
}
