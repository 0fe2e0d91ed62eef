namespace Telbezo.Palplus.Base.Extensions
{
    using System;

    /// <summary>
    /// Extension types can use limited local permissions and therefor
    /// have to be initialized, so that they can grant access to privileged
    /// code/libraries.
    /// 
    /// This can be done with a private static method inside that serve as a 
    /// signed nested class inside a bigger library.
    /// 
    /// The libraries will be searched during library loading.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class ExtensionTypeInitializerAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the ExtensionTypeInitializerAttribute class.
        /// </summary>
        public ExtensionTypeInitializerAttribute()
        {
        }
    }
}
