/*
 * Plain enumeration whose first member, None, holds the default zero.
 */
namespace Telbezo.Palplus.Base
{
    public enum CapabilityTarget
    {
        None,
        MachineObjectDescription,
        MachineObject,
        ActivityDescription,
        Activity,
        Other
    }
}
