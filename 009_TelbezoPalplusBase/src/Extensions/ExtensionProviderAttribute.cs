namespace Telbezo.Palplus.Base.Extensions
{
    using System;

    /// <summary>
    /// Attribute to describe an extension provider. This attribute has to be
    /// defined at the assembly that contains the extension provider class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class ExtensionProviderAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the ExtensionProviderAttribute class.
        /// </summary>
        /// <param name="name">name of the provider</param>
        /// <param name="type">provider class type</param>
        public ExtensionProviderAttribute(string name, Type type)
        {
            // Both null and the empty string are rejected as names.
            if (string.IsNullOrEmpty(name) == true)
            {
                throw new ArgumentException("name attribute invalid");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            this.Name = name;
            this.ProviderType = type;
        }

        /// <summary>
        /// Gets or sets the name of the module provided
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the module provided
        /// </summary>
        public Type ProviderType { get; set; }
    }
}
