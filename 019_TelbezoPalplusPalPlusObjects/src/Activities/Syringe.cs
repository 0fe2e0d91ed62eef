/*
 * Defines the syringe activities AspirateSyringe, DispenseSyringe, DetectTarget, EmptySyringe and
 * StripVial, each registered as an Activity model object under its own class name. None of them
 * carries a target reference. Every parameter is a double or a bool, exposed through a
 * ParameterAccessor built on each get and bound to the instance. Instances come from wrapping an
 * existing ActivityData with the internal constructor or from the public empty constructor.
 * TypeName reads the ModelObject attribute by reflection.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "AspirateSyringe")]
    public class AspirateSyringe : ActivityData
	{
		/// <summary>
		/// Lets code inside this assembly view an existing ActivityData as an AspirateSyringe. The
		/// argument goes straight to the base constructor with no checks here.
		/// </summary>
		internal AspirateSyringe(ActivityData dataObject) : base(dataObject)
		{
		}

		public AspirateSyringe()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Each access reflects over the type again. Inherit false limits the lookup to this class,
        /// and index 0 relies on the single attribute declared above.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(AspirateSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// Volume, FlowRate, OverfillRate and PullupDelay are independent double keys. The class
		/// neither relates Volume to FlowRate nor bounds any of them.
		/// </summary>
		public ParameterAccessor<double> Volume
        {
            get { return new ParameterAccessor<double>(this, "Volume"); }
        }

        public ParameterAccessor<double> FlowRate
        {
            get { return new ParameterAccessor<double>(this, "FlowRate"); }
        }

        public ParameterAccessor<double> OverfillRate
        {
            get { return new ParameterAccessor<double>(this, "OverfillRate"); }
        }

        public ParameterAccessor<double> PullupDelay
        {
            get { return new ParameterAccessor<double>(this, "PullupDelay"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "DispenseSyringe")]
    public class DispenseSyringe : ActivityData
	{
		internal DispenseSyringe(ActivityData dataObject) : base(dataObject)
		{
		}

		public DispenseSyringe()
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
                return (typeof(DispenseSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// Reuses the "Volume" and "FlowRate" key strings of AspirateSyringe. Each accessor is
		/// handed its own instance, so the shared names do not by themselves link the two
		/// activities.
		/// </summary>
		public ParameterAccessor<double> Volume
        {
            get { return new ParameterAccessor<double>(this, "Volume"); }
        }

        public ParameterAccessor<double> FlowRate
        {
            get { return new ParameterAccessor<double>(this, "FlowRate"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "DetectTarget")]
    public class DetectTarget : ActivityData
	{
		internal DetectTarget(ActivityData dataObject) : base(dataObject)
		{
		}

		public DetectTarget()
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
                return (typeof(DetectTarget).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// DetectTarget has the most parameters in this group: six doubles for search distances and
		/// speed, collision retraction and detection current, plus four bool switches. None of them
		/// is checked here.
		/// </summary>
		public ParameterAccessor<double> SearchDistance
        {
            get { return new ParameterAccessor<double>(this, "SearchDistance"); }
        }

        public ParameterAccessor<double> SearchReleaseDistance
        {
            get { return new ParameterAccessor<double>(this, "SearchReleaseDistance"); }
        }

        public ParameterAccessor<double> SearchSpeed
        {
            get { return new ParameterAccessor<double>(this, "SearchSpeed"); }
        }

        public ParameterAccessor<double> CollisionRetractionDistance
        {
            get { return new ParameterAccessor<double>(this, "CollisionRetractionDistance"); }
        }

        public ParameterAccessor<double> CollisionRetractionSpeed
        {
            get { return new ParameterAccessor<double>(this, "CollisionRetractionSpeed"); }
        }

        public ParameterAccessor<double> DetectionCurrent
        {
            get { return new ParameterAccessor<double>(this, "DetectionCurrent"); }
        }

        /// <summary>
        /// Retry, AllowPenetratedDetection, SynchronizedMove and IsBottomSense are separate bool
        /// keys, each exposed only through its own accessor.
        /// </summary>
        public ParameterAccessor<bool> Retry
        {
            get { return new ParameterAccessor<bool>(this, "Retry"); }
        }

        public ParameterAccessor<bool> AllowPenetratedDetection
        {
            get { return new ParameterAccessor<bool>(this, "AllowPenetratedDetection"); }
        }

        public ParameterAccessor<bool> SynchronizedMove
        {
            get { return new ParameterAccessor<bool>(this, "SynchronizedMove"); }
        }

        public ParameterAccessor<bool> IsBottomSense
        {
            get { return new ParameterAccessor<bool>(this, "IsBottomSense"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "EmptySyringe")]
    public class EmptySyringe : ActivityData
	{
		internal EmptySyringe(ActivityData dataObject) : base(dataObject)
		{
		}

		public EmptySyringe()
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
                return (typeof(EmptySyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// EmptySyringe takes only a FlowRate. Unlike the aspirate and dispense activities, it has
		/// no Volume key.
		/// </summary>
		public ParameterAccessor<double> FlowRate
        {
            get { return new ParameterAccessor<double>(this, "FlowRate"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "StripVial")]
    public class StripVial : ActivityData
	{
		internal StripVial(ActivityData dataObject) : base(dataObject)
		{
		}

		public StripVial()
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
                return (typeof(StripVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// Distance and ZRetract are separate double keys. Like the other syringe activities,
		/// StripVial names no target object.
		/// </summary>
		public ParameterAccessor<double> Distance
        {
            get { return new ParameterAccessor<double>(this, "Distance"); }
        }

        public ParameterAccessor<double> ZRetract
        {
            get { return new ParameterAccessor<double>(this, "ZRetract"); }
        }
	}
}
