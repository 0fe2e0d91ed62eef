using System;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Extensions for convenience routines related to data sources.
    /// </summary>
    public static class DataSourceExtensions
    {
        /// <summary>
        /// Create a tree node for the data source.
        /// </summary>
        /// <param name="datasource">The data source to represent.</param>
        /// <returns>A data source tree node.</returns>
        public static ResultNode CreateNode(this CalbeLorAdmin.DBSchema.InformationManagement.DataSourceList.tblDataSourceRow datasource)
        {
            // Both row types funnel through one private builder so the two list views produce
            // identical columns in the same order.
            return CreateNode(datasource.DataSourceName, datasource.DataSourceID, (int)datasource.DataSourceUseCompanyConnectionString);
        }
        /// <summary>
	    /// Creates a tree node for the data source.
	    /// </summary>
	    /// <param name="datasource">The data source to represent.</param>
	    /// <returns>A data source tree node.</returns>
	    public static ResultNode CreateNode(this CalbeLorAdmin.DBSchema.InformationManagement.DataSourceForEdit.tblDataSourceRow datasource)
	    {
		    return CreateNode(datasource.DataSourceName, datasource.DataSourceID, (int)datasource.DataSourceUseCompanyConnectionString);
	    }

	    /// <summary>
	    /// Sub-items must be added in the column order of the results pane: first the
	    /// company-connection flag, then the ID. Tag keeps the ID so later selection handlers can
	    /// find the record.
	    /// </summary>
	    private static ResultNode CreateNode(string datasourcename, int datasourceID, int useCompanyConnection)
	    {
		    // mimer functionality, create a result pane node
		    ResultNode resultNode = new ResultNode()
		    {
			    DisplayName = datasourcename,
			    ImageIndex = Convert.ToInt32(IconEnumeration.DataSource),
			    Tag = datasourceID
		    };

		    NodeSubItemDisplayNameCollection nodeSubItemDisplayNames = resultNode.SubItemDisplayNames;
		    // Only the value 1 shows as "Yes"; zero or any other value shows as "No".
		    nodeSubItemDisplayNames.Add((useCompanyConnection == 1) ? "Yes" : "No");
		    nodeSubItemDisplayNames.Add(datasourceID.ToString());
		    return resultNode;
	    }
    }
}
