using System.Xml;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Implements reading and writing of parameters in ObjectStore format.
    /// </summary>
    public class ParameterXmlSerializerObjectStore : ParameterXmlSerializer
    {
        /// <summary>
        /// Writes a parameter to <paramref name="writer"/> in ObjectStore format.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="parameter">The parameter to write.</param>
        public void WriteXml(XmlWriter writer, IParameter parameter)
        {
            // The namespace selects ObjectStore format; the base WriteXml does the actual writing.
            WriteXml(writer, parameter, "http://telbezo.ch/pal3/objectstore/v1/");
        }
    }
}
