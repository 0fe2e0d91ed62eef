using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>The companies a user may open. It is one of the pages the users node adds to a user's sheet.</summary>
    public class UserCompaniesPropertyPage : PropertyPage
    {
        private readonly UserForEdit user;
        private readonly ResultNode resultNode;
        private readonly UsersMMCListView listView;

        public UserCompaniesPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
        {
            this.Title = title;
            this.user = user;
            this.resultNode = rn;
            this.listView = lv;
            this.Control = new System.Windows.Forms.UserControl();
        }
    }
}
