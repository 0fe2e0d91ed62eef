using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A user's General page: account status and flags (UserPropertiesForm).</summary>
    public class UserPropertiesPropertyPage : PropertyPage
    {
        private readonly UserPropertiesForm form;
        private readonly ResultNode resultNode;
        private readonly UsersMMCListView listView;
        private readonly int userID;

        public UserPropertiesPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
        {
            this.Title = title;
            this.resultNode = rn;
            this.listView = lv;
            this.userID = user.tblUser[0].UserID;
            form = new UserPropertiesForm(user, this, lv, rn);
            form.lblUserName.Text = user.tblUser[0].UserLoginName;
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

        // The form answers true where saving failed; the sheet goes on where a page answers true. The row is the one
        // the list shows now (another page may have had the list reloaded).
        protected override bool OnApply()
        {
            return !form.OnApply(CurrentNode());
        }

        protected override bool OnOK()
        {
            return !form.OnOK(CurrentNode());
        }

        private ResultNode CurrentNode()
        {
            return (listView == null ? null : listView.NodeOf(userID)) ?? resultNode;
        }
    }
}
