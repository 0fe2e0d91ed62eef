using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CalbeLorAdmin.AdminAPI
{
    /// <summary>The outcome of a failed operation as the server reports it to the client (XML text).</summary>
    public class ResultInfo
    {
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(ResultInfo));

        public ResultInfo()
        {
            ErrorMessages = new List<string>();
        }

        public ResultCode ResultID { get; set; }

        public string Message { get; set; }

        public List<string> ErrorMessages { get; set; }

        public string Serialize()
        {
            using (StringWriter writer = new StringWriter())
            {
                _serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        /// <summary>The ResultInfo the text holds; throws where the text is not one.</summary>
        public static ResultInfo Deserialize(string text)
        {
            using (StringReader reader = new StringReader(text))
                return (ResultInfo)_serializer.Deserialize(reader);
        }
    }
}
