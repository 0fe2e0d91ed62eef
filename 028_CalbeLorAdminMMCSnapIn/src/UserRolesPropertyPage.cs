using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>The roles a user is a member of; raises UserRolesUpdate once they change.</summary>
    public class UserRolesPropertyPage : PropertyPage
    {
        private readonly UserForEdit user;
        private readonly ResultNode resultNode;
        private readonly UsersMMCListView listView;

        /// <summary>Raised after the user's roles have been saved.</summary>
        public event RefreshNodesEventHandler UserRolesUpdate;

        public UserRolesPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
        {
            this.Title = title;
            this.user = user;
            this.resultNode = rn;
            this.listView = lv;
            this.Control = new System.Windows.Forms.UserControl();
        }

        protected virtual void OnUserRolesUpdate()
        {
            RefreshNodesEventHandler handler = UserRolesUpdate;
            if (handler != null)
                handler(this, new RefreshNodesEventArgs(listView));
        }
    }
}
