/*
 * Gives a typed view of a standard wash station's machine data. It carries the same interfaces and
 * the same MaxIndex and WashVialCount parameters as the large-volume wash station, but registers
 * under its own TypeName.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, StandardWashStation.TypeName)]
    public class StandardWashStation : MachineObjectData,
                                       ICreatable, IEditChildrenProhibited, ITeachTarget, ITeachable, IObstacle, IWashStation,
                                       IIndexableComposite, IComposite, IMoveTarget, IWashSource, IWasteTarget
    {
        public const string TypeName = "StandardWashStationDescription";

        /// <summary>
        /// Internal, so only code in this assembly can wrap a MachineObjectData record as a
        /// StandardWashStation.
        /// </summary>
        internal StandardWashStation(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public StandardWashStation CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<StandardWashStation>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Takes the first ModelObject attribute declared directly on this class; the
                // attribute above ensures index [0] exists.
                return typeof(StandardWashStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that retrieves the MaxIndex to which the wash station can be indexed.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
        /// <summary>
        /// Parameter that represents the number of wash vials in the standard wash station.
        /// </summary>
        public ParameterAccessor<int> WashVialCount
        {
            get { return new ParameterAccessor<int>(this, "WashVialCount"); }
        }
    }
}
