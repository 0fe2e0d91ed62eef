/*
 * Defines the vial activities ReadBarcode, TransportVial and DisposeVial, each registered as an
 * Activity model object under its class name. ReadBarcode names an object, an index, a home value
 * and an expected barcode string. TransportVial takes a source and a destination reference with
 * index, home, two flags and a penetration depth. DisposeVial takes only a source and a
 * penetration depth. Parameters are reached through ParameterAccessor instances built on every
 * property get and bound to the activity instance.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ReadBarcode")]
    public class ReadBarcode : ActivityData
	{
		internal ReadBarcode(ActivityData dataObject) : base(dataObject)
		{
		}

		public ReadBarcode()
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
                // The as cast cannot give null here, because GetCustomAttributes was filtered by
                // that type. With inherit false, only this class's own attribute is seen.
                return (typeof(ReadBarcode).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        public ParameterAccessor<int> Index
        {
            get { return new ParameterAccessor<int>(this, "Index"); }
        }

        public ParameterAccessor<int> Home
        {
            get { return new ParameterAccessor<int>(this, "Home"); }
        }

        /// <summary>
        /// ExpectedBarcode is the only string-typed parameter among the vial activities. Every
        /// other accessor here is typed int, double, bool or MachineObjectReference.
        /// </summary>
        public ParameterAccessor<string> ExpectedBarcode
        {
            get { return new ParameterAccessor<string>(this, "ExpectedBarcode"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "TransportVial")]
    public class TransportVial : ActivityData
	{
		internal TransportVial(ActivityData dataObject) : base(dataObject)
		{
		}

		public TransportVial()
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
                return (typeof(TransportVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		/// <summary>
		/// Source and Destination are two separate MachineObjectReference keys, making
		/// TransportVial the only activity in this group that names two objects.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Source
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
        }

        public ParameterAccessor<MachineObjectReference> Destination
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Destination"); }
        }

        public ParameterAccessor<int> DestinationIndex
        {
            get { return new ParameterAccessor<int>(this, "DestinationIndex"); }
        }

        /// <summary>
        /// Home is typed int, as on ReadBarcode, rather than as an object reference.
        /// </summary>
        public ParameterAccessor<int> Home
        {
            get { return new ParameterAccessor<int>(this, "Home"); }
        }

        public ParameterAccessor<bool> LeaveObject
        {
            get { return new ParameterAccessor<bool>(this, "LeaveObject"); }
        }

        public ParameterAccessor<bool> LeaveDrawerOpen
        {
            get { return new ParameterAccessor<bool>(this, "LeaveDrawerOpen"); }
        }

        /// <summary>
        /// The same key string appears on DisposeVial. Each class builds its own accessor, so
        /// editing the string in one class does not change the other.
        /// </summary>
        public ParameterAccessor<double> NeedleTransportPenetrationDepth
        {
            get { return new ParameterAccessor<double>(this, "NeedleTransportPenetrationDepth"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "DisposeVial")]
    public class DisposeVial : ActivityData
	{
		internal DisposeVial(ActivityData dataObject) : base(dataObject)
		{
		}

		public DisposeVial()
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
                return (typeof(DisposeVial).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Source
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
        }

        public ParameterAccessor<double> NeedleTransportPenetrationDepth
        {
            get { return new ParameterAccessor<double>(this, "NeedleTransportPenetrationDepth"); }
        }
	}
}
