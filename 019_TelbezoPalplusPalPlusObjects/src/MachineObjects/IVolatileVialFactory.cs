/*
 * Joins the volatile object factory and vial container contracts and declares its own integer
 * MaxIndex accessor.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    public interface IVolatileVialFactory : IVolatileObjectFactory, IVialContainer 
    {
        ParameterAccessor<int> MaxIndex { get; }
    }
}
