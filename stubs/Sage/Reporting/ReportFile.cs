// Stand-in for the accounting host's report engine (Sage.Reporting.Model, Sage.Reporting.Engine.Model,
// Sage.Accounting.Reporting): a report file is an XML document; loading one that isn't throws.
using System.Xml;

namespace Sage.Reporting.Model
{
    public interface IReport
    {
        XmlDocument Definition { get; }
    }
}

namespace Sage.Reporting.Engine.Model
{
    using Sage.Reporting.Model;

    public static class ReportFile
    {
        private sealed class Report : IReport
        {
            public XmlDocument Definition { get; set; }
        }

        public static IReport LoadFile(string fileName)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(fileName);
            return new Report { Definition = doc };
        }
    }
}

namespace Sage.Accounting.Reporting
{
    public static class Globals
    {
        /// <summary>True once the report designer's types are registered for loading reports.</summary>
        public static bool ReportDesignerRegistered { get; private set; }

        public static void RegisterReportDesigner()
        {
            ReportDesignerRegistered = true;
        }
    }
}
