using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn;
using Sage.Common.IdentityProvider;

namespace CalbeLor.Admin.Common.ViewModel
{
    /// <summary>
    /// What the link-users form shows and does: the identity provider's users, each linked to a site user or to be
    /// created as a new one (the merged list), and the site's users no identity user is linked to (the orphaned
    /// list). Its only caller is the snap-in, whose user details it works on, so it is built there.
    /// </summary>
    internal class LinkUsersFormCoordinator
    {
        private readonly IWin32Window owner;
        private readonly List<UserLinkDetail> merged = new List<UserLinkDetail>();
        private readonly List<UserLinkDetail> orphaned = new List<UserLinkDetail>();
        private UserList users;

        public LinkUsersFormCoordinator(IWin32Window owner)
        {
            this.owner = owner;
            RefreshUsers();
        }

        /// <summary>Raised whenever either list changed.</summary>
        public event EventHandler<EventArgs> OnUserListsChanged;

        /// <summary>The identity users, as the form lists them.</summary>
        public List<ListViewItem> MergedUsers
        {
            get { return merged.Select(d => d.ToLinkedListViewItem()).ToList(); }
        }

        /// <summary>The site users no identity user is linked to, as the form lists them.</summary>
        public List<ListViewItem> OrphanedUsers
        {
            get { return orphaned.Select(d => d.ToUnlinkedListViewItem()).ToList(); }
        }

        /// <summary>Whether an identity user is still to become a new site user rather than a linked one.</summary>
        public bool HasUnassignedUsers
        {
            get { return merged.Any(d => d.Status == UserStatusEnum.New); }
        }

        /// <summary>
        /// Loads the identity provider's users and the site's users afresh: an identity user is linked to the site user
        /// that holds its identity, else it is to become a new site user; the site users no identity user is linked to
        /// (system accounts aside) are unlinked.
        /// </summary>
        public void RefreshUsers()
        {
            merged.Clear();
            orphaned.Clear();
            if (!SrvcAcc.UserGetList(owner, out users))
            {
                foreach (ImportedUser imported in IdentityDirectory.GetUsers())
                {
                    UserList.tblUserRow row = users.tblUser.FirstOrDefault(r => !r.IsUserIdentityNull() && r.UserIdentity == imported.Identity);
                    UserLinkDetail detail = row == null ? new UserLinkDetail { Status = UserStatusEnum.New, Dirty = true }
                        : new UserLinkDetail(row) { Status = row.Disabled == 0 ? UserStatusEnum.Linked : UserStatusEnum.Disabled };
                    detail.Identity = imported.Identity;
                    detail.IdentityUserName = imported.UserName;
                    detail.ImportedUser = imported;
                    merged.Add(detail);
                }
                foreach (UserList.tblUserRow row in users.tblUser)
                    if (!row.IsSystemAccount && !merged.Any(d => d.SAAUser == row))
                        orphaned.Add(new UserLinkDetail(row));
            }
            Changed();
        }

        /// <summary>Links the identity user of <paramref name="mergedItem"/> to the site user of <paramref name="orphanedItem"/>.</summary>
        public void LinkUsers(ListViewItem mergedItem, ListViewItem orphanedItem)
        {
            UserLinkDetail identity = mergedItem.Tag as UserLinkDetail;
            UserLinkDetail site = orphanedItem.Tag as UserLinkDetail;
            if (identity == null || site == null)
                return;
            if (identity.Status == UserStatusEnum.Linked && identity.SAAUser != null)
                orphaned.Add(new UserLinkDetail(identity.SAAUser));
            identity.Link(site);
            orphaned.RemoveAll(o => o.SAAUser == site.SAAUser);
            Changed();
        }

        /// <summary>Takes the identity user's link back: it becomes a new user, and the site user is unlinked again.</summary>
        public void UnlinkUser(ListViewItem mergedItem)
        {
            UserLinkDetail identity = mergedItem.Tag as UserLinkDetail;
            if (identity == null || identity.Status != UserStatusEnum.Linked)
                return;
            if (identity.SAAUser != null)
                orphaned.Add(new UserLinkDetail(identity.SAAUser));
            identity.SAAUser = null;
            identity.SystemName = null;
            identity.UserNumber = null;
            identity.Status = UserStatusEnum.New;
            identity.Dirty = true;
            Changed();
        }

        public void SortMergedUsers(KeyValuePair<string, SortOrder> sort)
        {
            Sort(merged, sort);
        }

        public void SortOrphanedUsers(KeyValuePair<string, SortOrder> sort)
        {
            Sort(orphaned, sort);
        }

        /// <summary>Whether none of the site users linked here changed since the list was loaded.</summary>
        public bool ValidateOpLockOK()
        {
            UserList current;
            if (SrvcAcc.UserGetList(owner, out current))
                return false;
            foreach (UserLinkDetail detail in merged.Where(d => d.Dirty && d.SAAUser != null))
            {
                UserList.tblUserRow row = current.tblUser.FindByUserID(detail.SAAUser.UserID);
                if (row == null || !row.OpLock.SequenceEqual(detail.SAAUser.OpLock))
                    return false;
            }
            return true;
        }

        /// <summary>What saving would do, for the user to confirm; empty where nothing changed.</summary>
        public string GetUpdateMessage(ref MessageBoxIcon icon)
        {
            int linked = merged.Count(d => d.Dirty && d.Status == UserStatusEnum.Linked);
            int created = merged.Count(d => d.Dirty && d.Status == UserStatusEnum.New);
            if (linked + created == 0)
                return string.Empty;
            icon = created > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
            return string.Format("{0} user(s) will be linked and {1} new user(s) created. Continue?", linked, created);
        }

        /// <summary>Saves the changed links with the user update progress form.</summary>
        public void Update()
        {
            List<SAAImportedUser> changes = merged.Where(d => d.Dirty).Select(d => new SAAImportedUser
            {
                UserID = d.SAAUser == null ? 0 : d.SAAUser.UserID,
                IdentityUserName = d.IdentityUserName,
                Identity = d.Identity
            }).ToList();
            using (UserUpdateProgressForm progress = new UserUpdateProgressForm(changes))
                progress.ShowDialog(owner);
            RefreshUsers();
        }

        private void Sort(List<UserLinkDetail> list, KeyValuePair<string, SortOrder> sort)
        {
            Func<UserLinkDetail, string> key;
            switch (sort.Key)
            {
                case "UserNumber": key = d => d.UserNumber; break;
                case "Status": key = d => d.Status.ToString(); break;
                case "IdentityUserName": key = d => d.IdentityUserName; break;
                default: key = d => d.SystemName; break;
            }
            List<UserLinkDetail> sorted = (sort.Value == SortOrder.Descending
                ? list.OrderByDescending(key, StringComparer.CurrentCultureIgnoreCase)
                : list.OrderBy(key, StringComparer.CurrentCultureIgnoreCase)).ToList();
            list.Clear();
            list.AddRange(sorted);
            Changed();
        }

        private void Changed()
        {
            EventHandler<EventArgs> handler = OnUserListsChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
