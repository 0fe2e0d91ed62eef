using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The node showing the site's licence: what the licensing service reports it is entitled to.
    /// </summary>
    public class RegisteringNode : BaseNode
    {
        public RegisteringNode()
            : base(IconEnumeration.License)
        {
            this.DisplayName = "Licence";
            this.HelpTopic = new HelpTopic("RegisteringNode").FullPath;
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            FormViewDescription view = new FormViewDescription(typeof(RegisteringControl));
            view.DisplayName = "Licence";
            view.ViewType = typeof(RegisteringFormView);
            this.ViewDescriptions.Add(view);
            this.ViewDescriptions.DefaultIndex = 0;
        }
    }

    /// <summary>
    /// The licence node's view: shows the licence information when the node asks for it (on first show and after
    /// a refresh of the node).
    /// </summary>
    public class RegisteringFormView : FormView
    {
        protected override void OnShow()
        {
            SAASnapIn.CurrentNode = this.ScopeNode;
            RegisteringNode node = (RegisteringNode)this.ScopeNode;
            if (node.needRefresh)
            {
                node.needRefresh = false;
                ((RegisteringControl)this.Control).OnRefresh();
            }
        }
    }
}
