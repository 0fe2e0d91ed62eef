using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The alerts node: its list holds the site's alerts (AlertsMMCListView); its property sheet the alert monitor's
    /// intervals and the e-mail server alerts are published through.
    /// </summary>
    public class AlertsNode : BaseNode
    {
        public AlertsNode()
            : base(IconEnumeration.Alerts)
        {
            this.DisplayName = "Alerts";
            this.HelpTopic = new HelpTopic("AlertsNode").FullPath;
            this.EnabledStandardVerbs = StandardVerbs.Properties | StandardVerbs.Refresh;
            MmcListViewDescription view = new MmcListViewDescription();
            view.DisplayName = "Alerts";
            view.ViewType = typeof(AlertsMMCListView);
            this.ViewDescriptions.Add(view);
            this.ViewDescriptions.DefaultIndex = 0;
        }

        protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
        {
            propertyPageCollection.Add(new AlertMonitorPropertyPage(null));
            propertyPageCollection.Add(new AlertPublisherPropertyPage(null));
        }
    }
}
