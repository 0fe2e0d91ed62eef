using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Marks a type or member as part of the public PAL+ API.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class PublicAPIAttribute : Attribute
    {
    }
}
