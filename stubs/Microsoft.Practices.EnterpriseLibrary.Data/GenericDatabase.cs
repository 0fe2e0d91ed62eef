// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data.GenericDatabase: a Database on any ADO.NET provider factory.
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory)
            : base(connectionString, dbProviderFactory)
        {
        }
    }
}
