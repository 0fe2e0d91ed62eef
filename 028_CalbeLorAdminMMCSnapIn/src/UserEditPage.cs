using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// What the pages of a user's sheet after the General page share: the user they edit (one copy for the whole
    /// sheet, so each save hands the next the user's new version stamp), the row the list shows for the user, and a
    /// plain page of labelled controls that marks the page changed once the sheet has opened it.
    /// </summary>
    public abstract class UserEditPage : PropertyPage
    {
        protected readonly UserForEdit user;
        protected readonly UsersMMCListView listView;
        private readonly ResultNode resultNode;
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(12), AutoScroll = true };
        private bool initialized;

        protected UserEditPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
        {
            this.Title = title;
            this.user = user;
            this.resultNode = rn;
            this.listView = lv;
            this.Control = panel;
            Add(new Label { Text = "User: " + User.UserLoginName, AutoSize = true, UseMnemonic = false, Margin = new Padding(3, 3, 3, 12) });
        }

        protected UserForEdit.tblUserRow User
        {
            get { return user.tblUser[0]; }
        }

        /// <summary>The row the list shows now for the user (another page may have had the list reloaded).</summary>
        protected ResultNode Row
        {
            get { return (listView == null ? null : listView.NodeOf(User.UserID)) ?? resultNode; }
        }

        protected T Add<T>(T control) where T : Control
        {
            panel.Controls.Add(control);
            return control;
        }

        protected void Changed()
        {
            if (initialized)
                this.Dirty = true;
        }

        protected override void OnInitialize()
        {
            initialized = true;
        }

        /// <summary>Stores the page's changes; false where the service refused them (the user has been told).</summary>
        protected abstract bool Save();

        protected override bool OnApply()
        {
            if (!this.Dirty)
                return true;
            if (!Save())
                return false;
            this.Dirty = false;
            return true;
        }

        /// <summary>Keeps the user's new version stamp for the next save.</summary>
        protected void Saved(LockingInfo info)
        {
            User.OpLock = info.OpLock;
        }
    }
}
