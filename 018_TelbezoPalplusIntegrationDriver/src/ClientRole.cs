/*
 * Client roles with fixed numeric codes: 1 and 2, then 11 and 12.
 */
namespace Telbezo.Palplus.Integration.Driver
{
    public enum ClientRole
    {
        GC1 = 1,
        GC2 = 2,
        LC1 = 11,
        LC2 = 12,
    }
}
