/*
 * Lets the user tick roles or users for an alert to notify and appends them to the receivers
 * form's list. At construction it fills its check-box list from the alert dataset's role or user
 * table. Any role or user the receivers list already shows under the same kind is left out. On OK
 * each ticked entry is copied to the receivers list with its name, its kind in the second column
 * and its ID as tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Alerts;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Picks the roles or users an alert notifies: those picked join the receivers' list (with the type "Role" or
    /// "User" and their ID as tag), which the receivers form then records.
    /// </summary>
    public class AddNewNotification : SAABaseForm
    {
        private readonly AlertForEdit alert;
        /// <summary>
        /// Decides the whole dialog: which table fills the candidates, the column and title text,
        /// and the kind written into the receivers list.
        /// </summary>
        private readonly bool users;
        private readonly AlertNotificationReceivers receivers;
        private readonly ListView lvCandidates = new ListView { View = View.Details, FullRowSelect = true, CheckBoxes = true, Location = new Point(12, 12), Size = new Size(336, 220) };

        public AddNewNotification(AlertForEdit alertForEdit, bool isUser, AlertNotificationReceivers receivers, int notificationType)
        {
            this.alert = alertForEdit;
            this.users = isUser;
            this.receivers = receivers;
            Text = isUser ? "Add Users" : "Add Roles";
            ClientSize = new Size(360, 280);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            lvCandidates.Columns.Add(isUser ? "User" : "Role", 300);
            Button ok = new Button { Text = "OK", Location = new Point(192, 245), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 245), Size = new Size(75, 23) };
            ok.Click += ok_Click;
            Controls.AddRange(new Control[] { lvCandidates, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // Runs last, after the fields are set, because it reads both the receivers list and
            // the alert dataset.
            FillCandidates();
        }

        /// <summary>
        /// Must equal the text in the receivers list's second column, because that text is how
        /// existing entries are recognised.
        /// </summary>
        private string Kind
        {
            get { return users ? "User" : "Role"; }
        }

        /// <summary>The roles or users not yet on the receivers' list.</summary>
        private void FillCandidates()
        {
            // IDs already listed for this kind only. Role 3 on the list hides role 3 but still
            // offers user 3, since IDs of different kinds are compared apart.
            HashSet<int> listed = new HashSet<int>();
            foreach (ListViewItem item in receivers.lvNotification.Items)
                if (item.SubItems.Count > 1 && item.SubItems[1].Text == Kind)
                    listed.Add(Convert.ToInt32(item.Tag));
            if (users)
            {
                foreach (AlertForEdit.tblUserRow user in alert.tblUser)
                    if (!listed.Contains(user.UserID))
                        lvCandidates.Items.Add(new ListViewItem(user.UserLoginName) { Tag = user.UserID });
            }
            else
            {
                foreach (AlertForEdit.tblRoleRow role in alert.tblRole)
                    if (!listed.Contains(role.RoleID))
                        lvCandidates.Items.Add(new ListViewItem(role.RoleName) { Tag = role.RoleID });
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // No duplicates arise, because the candidates already exclude listed IDs. The tag is
            // copied as is, so the receivers list keeps the role or user ID. An OK with nothing
            // ticked adds nothing but still closes the dialog as OK.
            foreach (ListViewItem item in lvCandidates.CheckedItems)
            {
                ListViewItem receiver = new ListViewItem(item.Text) { Tag = item.Tag };
                receiver.SubItems.Add(Kind);
                receivers.lvNotification.Items.Add(receiver);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
