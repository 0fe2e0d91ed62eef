using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// ItemPosition is a ModelObject that represents item sensor information for apparatuses equipped with such a sensor. 
    /// Often times these item sensors are positioned just above a certain vial position, so ItemPosition provides the necessary data
    /// about that vial position, along with status information from the sensor to determine when or when not that vial is present, depending
    /// on a configurable threshold value.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, ItemPosition.TypeName)]
    public class ItemPosition : MachineObjectData, ICreatable, ITeachTarget, ITeachable, IObstacle,
                                IVolatileObjectFactory, IObjectContainer, IMoveTarget
    {
        /// <summary>
        /// Name under which the ModelObject attribute registers this type; changing it breaks the
        /// link to stored item position descriptions.
        /// </summary>
        public const string TypeName = "ItemPositionDescription";

        /// <summary>
        /// Internal so callers get instances through the model object conversion instead of
        /// wrapping arbitrary data themselves.
        /// </summary>
        internal ItemPosition(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Returns a typed copy of the base update object, so edits can be made on it and applied
        /// later without touching this instance.
        /// </summary>
        public ItemPosition CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<ItemPosition>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] assumes the ModelObject attribute is present on the class; removing
                // it makes this throw.
                return typeof(ItemPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that describes what type of item (i.e. vial) should be present in an ItemPosition.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> ItemType
        {
            // A new accessor is built on every read; it only binds this object to the parameter
            // name, so the string must match the stored name exactly.
            get { return new ParameterAccessor<MachineObjectReference>(this, "ItemType"); }
        }
        /// <summary>
        /// Parameter that describes whether the item sensor strip runs in the positive direction.
        /// </summary>
        public ParameterAccessor<bool> PositiveStripDirection
        {
            get { return new ParameterAccessor<bool>(this, "PositiveStripDirection"); }
        }
        /// <summary>
        /// Parameter that describes height of the strip.
        /// </summary>
        public ParameterAccessor<double> StripHeight
        {
            get { return new ParameterAccessor<double>(this, "StripHeight"); }
        }
        /// <summary>
        /// Parameter that represents the max index.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            // Read as an int parameter of this object; the code sets no range on it.
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
    }
}
