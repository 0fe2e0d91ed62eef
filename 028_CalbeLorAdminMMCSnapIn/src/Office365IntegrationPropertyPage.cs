/*
 * Carries what an Office 365 integration property page works on: the settings, the result row and
 * list view they belong to, and whether the page creates or updates. All of these are set once in
 * the constructor and are read-only outside it.
 */
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The Office 365 integration settings being added or edited, with the list row and list they belong to.
    /// </summary>
    public class Office365IntegrationPropertyPage : PropertyPage
    {
        public Office365IntegrationPropertyPage(Office365Integration data, string title, ResultNode rn, Office365IntegrationMMCListView lv)
        {
            this.Title = title;
            this.Data = data;
            this.ResultNode = rn;
            this.ListView = lv;
            // Null data means no settings exist yet, so the page creates them; any data means an
            // update.
            this.PageMode = data == null ? Office365IntegrationPropertyMode.CreateOffice365Integration : Office365IntegrationPropertyMode.UpdateOffice365Integration;
        }

        public Office365Integration Data { get; private set; }
        public ResultNode ResultNode { get; private set; }
        public Office365IntegrationMMCListView ListView { get; private set; }
        public Office365IntegrationPropertyMode PageMode { get; private set; }
    }
}
