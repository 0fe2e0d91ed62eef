using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A user's General page: account status and flags (UserPropertiesForm).</summary>
    public class UserPropertiesPropertyPage : PropertyPage
    {
        private readonly UserPropertiesForm form;
        private readonly ResultNode resultNode;

        public UserPropertiesPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
        {
            this.Title = title;
            this.resultNode = rn;
            form = new UserPropertiesForm(user, this, lv, rn);
            form.TopLevel = false;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            form.ControlBox = false;
            form.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Control = form;
            this.HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        /// <summary>Set once the sheet has opened the page: changes from then on mark it dirty.</summary>
        public bool Initialized { get; private set; }

        protected override void OnInitialize()
        {
            Initialized = true;
        }

        protected override bool OnApply()
        {
            return form.OnApply(resultNode);
        }

        protected override bool OnOK()
        {
            return form.OnOK(resultNode);
        }
    }
}
