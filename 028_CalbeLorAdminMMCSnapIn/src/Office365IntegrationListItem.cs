using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A row of the Office 365 integration list: the SharePoint address, with the setting's ID as tag.</summary>
    public class Office365IntegrationListItem : ResultNode
    {
        public Office365IntegrationListItem(int id, string sharePointAddress, string applicationID, string applicationSecret, string contextToken)
        {
            this.Tag = id;
            this.DisplayName = sharePointAddress;
            this.SubItemDisplayNames.Add(applicationID);
            this.SubItemDisplayNames.Add(applicationSecret);
            this.SubItemDisplayNames.Add(contextToken);
        }
    }
}
