/*
 * Explicit values fix each member's number; None is the zero default.
 */
namespace Telbezo.Palplus.Base
{
    [PublicAPI]
    public enum RobotPart
    {
        [CodePropriatary] None = 0,
        [CodePropriatary] Head = 1,
        [CodePropriatary] Tool = 2
    }
}
