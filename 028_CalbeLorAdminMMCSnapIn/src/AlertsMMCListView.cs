using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>The alerts node's list, whose rows the alert property pages edit.</summary>
    public class AlertsMMCListView : MmcListView
    {
        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            this.Columns[0].Title = "Alert";
            this.Columns[0].SetWidth(300);
        }
    }
}
