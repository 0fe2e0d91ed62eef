/*
 * Extension helpers on ITool return the first child object of type SyringeHeater or TrapHeater, or
 * the type's default when the tool has none. Any further matches are ignored.
 */
using System.Linq;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    public static class IToolExtension
    {
        public static SyringeHeater GetSyringeHeater(this ITool tool)
        {
            return tool.GetChildObjects<SyringeHeater>().FirstOrDefault();
        }

        public static TrapHeater GetTrapHeater(this ITool tool)
        {
            return tool.GetChildObjects<TrapHeater>().FirstOrDefault();
        }
    }
}
