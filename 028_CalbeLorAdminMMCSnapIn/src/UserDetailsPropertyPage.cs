using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A user's details page. It is one of the pages the users node adds to a user's sheet.</summary>
    public class UserDetailsPropertyPage : PropertyPage
    {
        private readonly UserForEdit user;
        private readonly ResultNode resultNode;
        private readonly UsersMMCListView listView;

        public UserDetailsPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
        {
            this.Title = title;
            this.user = user;
            this.resultNode = rn;
            this.listView = lv;
            this.Control = new System.Windows.Forms.UserControl();
        }
    }
}
