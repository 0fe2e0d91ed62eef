/*
 * Defines three autosampler activities: PenetrateObject, Depenetrate and MoveToObject. Each is
 * registered as an Activity model object under a name equal to its class name. An instance either
 * wraps an existing ActivityData through the internal constructor or starts empty through the
 * public one. The classes declare no fields. Each property getter builds a fresh ParameterAccessor
 * bound to the current instance and a fixed key string.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "PenetrateObject")]
    public class PenetrateObject : ActivityData
	{
		/// <summary>
		/// Lets code in this assembly view an existing ActivityData as a PenetrateObject by passing
		/// it to the base constructor.
		/// </summary>
		internal PenetrateObject(ActivityData dataObject) : base(dataObject)
		{
		}

		public PenetrateObject()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Reads the attribute by reflection on every call. Because inherit is false, only the
        /// attribute on this exact class counts, and index 0 is the single one declared above.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(PenetrateObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// The string key decides which parameter the accessor is given, not the property name.
		/// Renaming the property is harmless, but editing "Target" changes the parameter name.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<int> Index
        {
            get { return new ParameterAccessor<int>(this, "Index"); }
        }

        public ParameterAccessor<double> Depth
        {
            get { return new ParameterAccessor<double>(this, "Depth"); }
        }

        public ParameterAccessor<double> Speed
        {
            get { return new ParameterAccessor<double>(this, "Speed"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "Depenetrate")]
    public class Depenetrate : ActivityData
	{
		internal Depenetrate(ActivityData dataObject) : base(dataObject)
		{
		}

		public Depenetrate()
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
                return (typeof(Depenetrate).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<bool> WipeOff
        {
            get { return new ParameterAccessor<bool>(this, "WipeOff"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "MoveToObject")]
    public class MoveToObject : ActivityData
	{
		internal MoveToObject(ActivityData dataObject) : base(dataObject)
		{
		}

		public MoveToObject()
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
                return (typeof(MoveToObject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// Uses the same "Target" and "Index" keys as PenetrateObject, but each accessor receives
		/// its own instance, so the matching names alone do not tie the two activities together.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<int> Index
        {
            get { return new ParameterAccessor<int>(this, "Index"); }
        }

        public ParameterAccessor<bool> CutFoil
        {
            get { return new ParameterAccessor<bool>(this, "CutFoil"); }
        }

        public ParameterAccessor<bool> OpenCoverPlate
        {
            get { return new ParameterAccessor<bool>(this, "OpenCoverPlate"); }
        }

        public ParameterAccessor<bool> UseTouchDown
        {
            get { return new ParameterAccessor<bool>(this, "UseTouchDown"); }
        }
	}
}
