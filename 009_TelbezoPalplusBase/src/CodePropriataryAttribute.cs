using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Marks a member whose meaning is proprietary to the vendor's own code and is not documented for API users.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class CodePropriataryAttribute : Attribute
    {
    }
}
