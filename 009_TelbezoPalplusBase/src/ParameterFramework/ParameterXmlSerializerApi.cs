using System.Xml;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Implements reading and writing of parameters in API format.
    /// </summary>
    public class ParameterXmlSerializerApi : ParameterXmlSerializer
    {
        /// <summary>
        /// Writes a parameter to <paramref name="writer"/> in API format.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="parameter">The parameter to write.</param>
        public void WriteXml(XmlWriter writer, IParameter parameter)
        {
            // The namespace selects API format; the base WriteXml does the actual writing.
            WriteXml(writer, parameter, "http://telbezo.ch/pal3/api/v1/");
        }
    }
}
