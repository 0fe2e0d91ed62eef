/*
 * Holds one pairing between a system user row and an identity user, with the text shown in the
 * linked and unlinked list views. Each ListViewItem carries the detail in Tag, so selections lead
 * back to it. Link copies the user fields from another detail and sets Dirty to true.
 */
using Sage.Common.IdentityProvider;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.MMCSnapIn
{
    using System.Windows.Forms;

    class UserLinkDetail
    {
        public UserLinkDetail(UserList.tblUserRow row)
        {
            SystemName = row.UserLoginName;
            // Pads to at least three digits: ID 7 becomes "007", while 1234 stays "1234".
            UserNumber = row.UserID.ToString().PadLeft(3, '0');
            SAAUser = row;
            Dirty = false;
        }

        public UserLinkDetail()
        {
            Dirty = false;
        }

        // the SAA user name
        public string SystemName { get; set; }

        public string Identity { get; set; }

        // 3 digit ID for sage ids
        public string UserNumber { get; set; }

        // Email user.Name name (login)
        public string IdentityUserName { get; set; }

        // the current status of this link
        public UserStatusEnum Status { get; set; }
        
        // Sage Accounts users
        public UserList.tblUserRow SAAUser { get; set; }

        // Identity users
        public ImportedUser ImportedUser { get; set; }

        // for shallow linking algo
        public bool Dirty { get; set; }
        
        public ListViewItem ToUnlinkedListViewItem()
        {
            return new ListViewItem(UserNumber) { SubItems = { SystemName }, Tag = this };
        }

        public ListViewItem ToLinkedListViewItem()
        {
            // The columns are the identity user name, user number, system name and status, in that
            // order.
            return new ListViewItem(IdentityUserName) { SubItems = { UserNumber, SystemName, Status.ToString() }, Tag = this };
        }

        public void Link(UserLinkDetail selectedUser)
        {
            SAAUser = selectedUser.SAAUser;
            Status = UserStatusEnum.Linked;
            UserNumber = selectedUser.UserNumber;
            // Prefers the login name from the selected user's row, and uses its SystemName only
            // when that user has no row.
            SystemName = SAAUser == null ? selectedUser.SystemName : selectedUser.SAAUser.UserLoginName;
            Dirty = true;
        }
    }
}
