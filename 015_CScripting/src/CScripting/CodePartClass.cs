/*
 * Declares numbered categories for script code parts, with Original as zero.
 */
namespace CScripting
{
    public enum CodePartClass
    {
        Declaration = 1000,
        Script = 10000,
        ClassCode = 50000,
        Original = 0
    };
}
