/*
 * Gives a typed view of a large-volume solvent station's machine data. The class wraps an existing
 * MachineObjectData record, is registered under TypeName through its ModelObject attribute, and
 * exposes a single MaxIndex parameter by name.
 */
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, LargeVolumeSolventStation.TypeName)]
    public class LargeVolumeSolventStation : MachineObjectData, ICreatable, IEditChildrenProhibited,
                                             IIndexableComposite, IComposite, IMoveTarget, ITeachTarget, ITeachable, IObstacle
    {
        public const string TypeName = "LargeVolumeSolventStationDescription";

        internal LargeVolumeSolventStation(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        public LargeVolumeSolventStation CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<LargeVolumeSolventStation>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads the ModelObject attribute declared on this class by reflection, ignoring
                // inherited ones; index [0] exists because the attribute above is present.
                return typeof(LargeVolumeSolventStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that retrieves the MaxIndex to which the solvent station can be indexed.
        /// </summary>
        public ParameterAccessor<int> MaxIndex
        {
            // A new accessor is built on each read, keyed by this literal, which must match the
            // stored parameter name exactly.
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }
    }
}
