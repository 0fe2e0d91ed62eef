using System.Xml;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Interface to implement for reading app-config files
    /// </summary>
    [PublicAPI]
    public interface IConfigurationSectionHandler
    {
        /// <summary>
        /// The section handler creates a configuration object.
        /// </summary>
        object Create(object parent, object configContext, XmlNode section);
    }
}
