using Microsoft.ManagementConsole;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
  /// <summary>
  /// The node listing the users.
  /// </summary>
    public class UsersNode : BaseNode
    {
        /// <summary>
        /// OnAddPropertyPages loads the user by this ID, so it must be set before the sheet opens.
        /// </summary>
        public int      userID;
        public string   userLogin;
        public ResultNode resultNode;
        public RefreshNodesEventHandler nodeRefreshReq;
        public RefreshNodesEventHandler      rootNodeRefreshReq;
        public CalbeLorAdmin.MMCSnapIn.UsersMMCListView ListView;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the UsersNode class.
        /// </summary>
        public UsersNode()
            : base( IconEnumeration.User )
        {
            MmcListViewDescription messageListViewDescription = new MmcListViewDescription();
            messageListViewDescription.DisplayName = "Users";  
            messageListViewDescription.ViewType = typeof( CalbeLorAdmin.MMCSnapIn.UsersMMCListView );
            this.DisplayName = "Users";
            this.ViewDescriptions.Add( messageListViewDescription );
            this.ViewDescriptions.DefaultIndex = 0;
        }  // UsersNode

        #endregion   

        #region OnAddPropertyPages
        /// <summary>
        /// OnAddPropertyPages
        /// </summary>
        protected override void OnAddPropertyPages(PropertyPageCollection ppc)
        {
            // The collection is cleared first, so only the pages below appear.
            ppc.Clear();

            DBSchema.Users.UserForEdit userData;
            // A true result returns before any page is added, and the sheet opens with no pages.
            if ( SrvcAcc.UserGetForEditById(null, this.userID, out userData) ) return;


            // This page is created early but added second, because sheet order follows Add order:
            // General, User Details, Member of, Company Access, API.
            UserDetailsPropertyPage userDetailsPage = new UserDetailsPropertyPage(userData, this.resultNode, this.ListView, "User Details");         
            // Add the general page
            ppc.Add( new UserPropertiesPropertyPage(userData, this.resultNode, this.ListView, "General") );
    
            // Add a user details page
            ppc.Add( userDetailsPage );

            // Add a user roles page
            UserRolesPropertyPage userRolesPage = new UserRolesPropertyPage(userData, this.resultNode, this.ListView, "Member of");
            // Role changes on that page reload this node's list through RefreshList.
            userRolesPage.UserRolesUpdate += UserRoles_Update;
            ppc.Add( userRolesPage );

            // Add a user companies page
            ppc.Add( new UserCompaniesPropertyPage(userData, this.resultNode, this.ListView, "Company Access") );


            // Add User API page
            ppc.Add(new UserApiPropertyPage(userData, this.resultNode, this.ListView, "API"));
        }  // OnAddPropertyPages
        #endregion

        /// <summary>
        /// User Roles Update Event raised by UserRolesPropertyPage 
        /// </summary>
        protected void UserRoles_Update(object sender, RefreshNodesEventArgs e)
        {
            this.RefreshList();
        }
    }  // UsersNode

}  // namespace CalbeLorAdmin.MMCSnapIn
