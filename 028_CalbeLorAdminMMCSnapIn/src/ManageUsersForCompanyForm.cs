/*
 * Lets the user choose which users belong to one company by moving them between an available list,
 * lvItems, and an assigned list, lvAssignedItems. The choice is saved through
 * SrvcAcc.CompanyUpdateUsersAssignment. The form works on an existing company held in a
 * CompanyForEdit dataset, or with company left null; users then come from the service's full list,
 * and UpdateAssignment(int) can save once given the new company's ID. Users with all-companies
 * access start in the assigned list, bold and marked by the item Name. Removing one asks first and
 * records its ID in switchOffAllCompaniesAccess, which goes with the save. Each move sets
 * PropPage.Dirty and a successful save clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn.Properties;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class ManageUsersForCompanyForm : BaseAssignmentForm, IBaseAssignmentInterface
    {
        /// <summary>
        /// Set as ListViewItem.Name on users with all-companies access; the mark stays through
        /// moves between lists, so reassigning such a user can restore its bold font and undo its
        /// switch-off.
        /// </summary>
        private const string ALLCOMPANIESACCESS = "All companies access";


        /// <summary>
        /// Null when built with the parameterless constructor; FillItemsLists and the remove
        /// handlers then ask the service instead. UpdateAssignment(int) replaces it with a freshly
        /// loaded company.
        /// </summary>
        private CalbeLorAdmin.DBSchema.Others.CompanyForEdit company;
        /// <summary>
        /// Property page whose Dirty flag the move handlers set and a successful save clears; it
        /// must be assigned before any move or save.
        /// </summary>
        public CompanyUsersPropertyPage PropPage;

        /// <summary>
        /// IDs of users whose all-companies access the user agreed to clear; kept free of
        /// duplicates, an entry drops out when its user is reassigned, and the list is sent with
        /// each save.
        /// </summary>
        private List<int> switchOffAllCompaniesAccess = new List<int>();

        public ManageUsersForCompanyForm()
        {
            InitializeComponent();
        }

        public ManageUsersForCompanyForm(CompanyForEdit c, CompanyUsersPropertyPage pp)
        {
            InitializeComponent();
            company = c;
            this.PropPage = pp;
        }

        public void UpdateAssignment(ResultNode baseNode, PropertySheet parent)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public void FillItemsLists()
        {
            // ListView.Clear also removes columns, so each list gets its single column again
            // before being filled.
            lvAssignedItems.Clear();
            lvItems.Clear();

            lvAssignedItems.Columns.Add(txtres.Page_Companies_SelectedUsers);
            lblAssignedItemsDesc.Text = "&Selected User:";

            lvItems.Columns.Add(txtres.Page_Companies_AvailableUsers);
            lblItemsDesc.Text = "&Users:";

            if (company != null)
            {
                foreach (CompanyForEdit.tblUserRow uRow in company.tblUser)
                {
                    ListViewItem defaultitem = new ListViewItem();
                    defaultitem.Text = uRow.UserLoginName;
                    defaultitem.Tag = uRow.UserID;

                    // Filter built from IDs: user 5 in company 12 gives "UserID = 5 AND CompanyID
                    // = 12"; tblCompany row 0 is the company being edited.
                    DataRow[] rows = company.refUserCompany.Select("UserID = " + uRow.UserID + " AND CompanyID = " + company.tblCompany[0].CompanyID);
                    // A user goes to the available list only with no link row and no all-companies
                    // access; either one puts it in the assigned list.
                    if (rows.Length == 0 && uRow.UserAllCompaniesAccess == 0)
                        lvItems.Items.Add(defaultitem);
                    else
                    {
                        if (uRow.UserAllCompaniesAccess == 1)
                        {
                            defaultitem.Font = new Font(defaultitem.Font, FontStyle.Bold);
                            defaultitem.Name = ALLCOMPANIESACCESS;
                        }

                        lvAssignedItems.Items.Add(defaultitem);
                       
                    }

                }
            }
            else
            {
                // New company: no links exist yet, so only all-companies users start assigned. A
                // true return from UserGetList ends filling with both lists empty and skips
                // resizing and sorting.
                UserList ul = new UserList();
                if (SrvcAcc.UserGetList(this, out ul))
                    return;
                foreach (UserList.tblUserRow uRow1 in ul.tblUser)
                {
                    ListViewItem defaultitem = new ListViewItem();
                    defaultitem.Text = uRow1.UserLoginName;
                    defaultitem.Tag = uRow1.UserID;
                    if (uRow1.UserAllCompaniesAccess == 0)
                        lvItems.Items.Add(defaultitem);
                    else
                    {
                        defaultitem.Font = new Font(defaultitem.Font, FontStyle.Bold);
                        defaultitem.Name = ALLCOMPANIESACCESS;
                        lvAssignedItems.Items.Add(defaultitem);
                    }
                }
            }
            AutoResizeLVs();
            lvItems.Sort();
            lvAssignedItems.Sort();
        }

         /// <summary>
         /// Saves the assigned list for an existing company, so company must not be null. The local
         /// refUserCompany table is emptied first and rebuilt from usersIDs only after the service
         /// call returns false; a true return gives false.
         /// </summary>
         public bool UpdateAssignment()
        {
            int companyID = company.tblCompany[0].CompanyID;

            List<int> usersIDs = new List<int>();

            company.refUserCompany.Clear();

            // Users with all-companies access are left out of the ID list. Tags hold user IDs,
            // which FindByUserID must find in company.tblUser.
            foreach (ListViewItem lvi in lvAssignedItems.Items)
            {
                if (company.tblUser.FindByUserID((int)lvi.Tag).UserAllCompaniesAccess == 0)
                    usersIDs.Add(Convert.ToInt32(lvi.Tag));
            }
            if (SrvcAcc.CompanyUpdateUsersAssignment(this, company.tblCompany[0].CompanyID, usersIDs, switchOffAllCompaniesAccess))
                return false;

            foreach (int u in usersIDs)
            {
                CompanyForEdit.refUserCompanyRow refrow = company.refUserCompany.NewrefUserCompanyRow();

                refrow.UserID = u;
                refrow.CompanyID = companyID;

                company.refUserCompany.AddrefUserCompanyRow(refrow);
            }

            // The local flag is cleared only after the service accepted the switch-off list, so
            // the dataset matches what was saved.
            foreach (int userID in switchOffAllCompaniesAccess)
            {
                CompanyForEdit.tblUserRow userRow = company.tblUser.FindByUserID(userID);
                userRow.BeginEdit();
                userRow.UserAllCompaniesAccess = (short)0;
                userRow.EndEdit();
            }

            PropPage.Dirty = false;
            return true;
        }
         /// <summary>
         /// For a company just created: 0 returns false without a call. The company is reloaded by
         /// ID into the field, so the flag lookups below read the service's current users; the
         /// local link table is not rebuilt here.
         /// </summary>
         public bool UpdateAssignment(int addedCompanyID)
         {
             List<int> usersIDs = new List<int>();

             if (addedCompanyID == 0)
             {
                 return false;
             }
             if (SrvcAcc.CompanyGetCompanyForEditByID(this, addedCompanyID, out company))
                 return false;

             foreach (ListViewItem lvi in lvAssignedItems.Items)
             {
                 if (company.tblUser.FindByUserID((int)lvi.Tag).UserAllCompaniesAccess == 0)
                     usersIDs.Add(Convert.ToInt32(lvi.Tag));
             }

             if (SrvcAcc.CompanyUpdateUsersAssignment(this, addedCompanyID, usersIDs, switchOffAllCompaniesAccess))
                 return false;

             PropPage.Dirty = false;
             return true;
         }
         
        /// <summary>
        /// Fills both lists first, so the button states set next reflect their contents.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            FillItemsLists();
            MakeButtonsContextSensitive();
        }

        

        /// <summary>
        /// Moves the selected available users to the assigned list. An all-companies user moved
        /// back gets its bold font again and leaves the switch-off list, so its access is kept on
        /// save.
        /// </summary>
        protected override void OnBtnAssignOneClick()
        {
            if (lvItems.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvitem in lvItems.SelectedItems)
                {
                    lvItems.Items.Remove(lvitem);
                    if (lvitem.Name == ALLCOMPANIESACCESS)
                    {
                        lvitem.Font = new Font(lvitem.Font, FontStyle.Bold);
                        if (switchOffAllCompaniesAccess.Contains((int)lvitem.Tag))
                        {
                            switchOffAllCompaniesAccess.Remove((int)lvitem.Tag);
                        }
                    }

                    lvAssignedItems.Items.Add(lvitem);
                }
                lvItems.Refresh();
                lvAssignedItems.Refresh();
                PropPage.Dirty = true;
                AutoResizeLVs();
            }

            // Selections are cleared, both lists sorted and buttons updated even when nothing was
            // selected.
            lvItems.SelectedItems.Clear();
            lvAssignedItems.SelectedItems.Clear();

            lvItems.Sort();
            lvAssignedItems.Sort();

            MakeButtonsContextSensitive();
        }

        /// <summary>
        /// Same as assigning one, for every available user; Dirty is set even when the list was
        /// empty.
        /// </summary>
        protected override void OnBtnAssignAllClick()
        {

            foreach (ListViewItem lvitem in lvItems.Items)
            {
                lvItems.Items.Remove(lvitem);
                if (lvitem.Name == ALLCOMPANIESACCESS)
                {
                    lvitem.Font = new Font(lvitem.Font, FontStyle.Bold);
                    if (switchOffAllCompaniesAccess.Contains((int)lvitem.Tag))
                    {
                        switchOffAllCompaniesAccess.Remove((int)lvitem.Tag);
                    }
                }
                lvAssignedItems.Items.Add(lvitem);
            }
            lvItems.Refresh();
            lvAssignedItems.Refresh();
            PropPage.Dirty = true;
            AutoResizeLVs();

            lvItems.SelectedItems.Clear();
            lvAssignedItems.SelectedItems.Clear();

            lvItems.Sort();
            lvAssignedItems.Sort();

            MakeButtonsContextSensitive();
        }

        /// <summary>
        /// Moves selected users back to available. Cases: an all-companies user of an existing
        /// company, any user with no company (read from the service), or an ordinary user of an
        /// existing company, which moves without a prompt.
        /// </summary>
        protected override void OnBtnRemoveOneClick()
        {
            if (lvAssignedItems.SelectedItems.Count > 0)
            {


                foreach (ListViewItem lvitem in lvAssignedItems.SelectedItems)
                {
                    
                    // A system account is refused with a message and stays assigned; any other
                    // all-companies user needs a Yes before its ID is recorded and it moves with a
                    // regular font. No leaves it assigned.
                    if (company != null && company.tblUser.FindByUserID((int)lvitem.Tag).UserAllCompaniesAccess == (short)1)
                    {

                        if (company.tblUser.FindByUserID((int)lvitem.Tag).IsSystemAccount == true)
                        {
                            MsgBox.Exclamation(txtres.SystemAccountCannotBeRemovedFromACompany);
                        }
                        else
                        {
                            DialogResult res = MsgBox.YesNo(txtres.Page_Companies_UserAllCompaniesAccess);
                            if (res == DialogResult.Yes)
                            {
                                if (!switchOffAllCompaniesAccess.Contains((int)lvitem.Tag))
                                {
                                    switchOffAllCompaniesAccess.Add((int)lvitem.Tag);
                                }
                                
                                
                                lvitem.Font = new Font(lvitem.Font, FontStyle.Regular);
                                lvAssignedItems.Items.Remove(lvitem);
                                lvItems.Items.Add(lvitem);
                            }

                        }
                    }
                    else if (company == null)
                    {
                        // With no company the user is fetched from the service per item; a true
                        // return leaves at once, skipping the refresh, Dirty flag, sorting and
                        // button update for items already moved in this loop.
                        User4Edit.tblUserRow userRow;
                        User4Edit ue = new User4Edit();
                        if (SrvcAcc.UserGetByID(this, (int)lvitem.Tag, out ue))
                            return;
                        userRow = ue.tblUser[0];
                        // Here the system-account check comes before the flag check, so a system
                        // account stays assigned even without all-companies access.
                        if (userRow.IsSystemAccount == true)
                        {
                            MsgBox.Exclamation(txtres.SystemAccountCannotBeRemovedFromACompany);
                        }
                        else if (userRow.UserAllCompaniesAccess == 1)
                        {
                            DialogResult res = MsgBox.YesNo(txtres.Page_Companies_UserAllCompaniesAccess);
                            if (res == DialogResult.Yes)
                            {
                                if (!switchOffAllCompaniesAccess.Contains((int)lvitem.Tag))
                                {
                                    switchOffAllCompaniesAccess.Add((int)lvitem.Tag);
                                }
                                
                                lvitem.Font = new Font(lvitem.Font, FontStyle.Regular);
                                lvAssignedItems.Items.Remove(lvitem); 
                                lvItems.Items.Add(lvitem);
                            }

                        }
                        else
                        {

                            lvAssignedItems.Items.Remove(lvitem);
                            lvItems.Items.Add(lvitem);
                        }


                    }
                    else
                    {
                        // Existing company, user without all-companies access: a plain move, and
                        // the link is gone after the next save.
                        lvAssignedItems.Items.Remove(lvitem);
                        lvItems.Items.Add(lvitem);
                    }


                }
                lvItems.Refresh();
                lvAssignedItems.Refresh();
                PropPage.Dirty = true;
                AutoResizeLVs();
                lvItems.SelectedItems.Clear();
                lvAssignedItems.SelectedItems.Clear();

                lvItems.Sort();
                lvAssignedItems.Sort();

            }

            MakeButtonsContextSensitive();
        }

        protected override void OnBtnRemoveAllClick()
        {
            // Same rules as removing one, applied to every assigned user; for an existing company
            // the prompt starts with the user's login name so each question names its user.
            foreach (ListViewItem lvitem in lvAssignedItems.Items)
            {
                
                if (company != null && company.tblUser.FindByUserID((int)lvitem.Tag).UserAllCompaniesAccess == (short)1)
                {

                    if (company.tblUser.FindByUserID((int)lvitem.Tag).IsSystemAccount == true)
                    {
                        MsgBox.Exclamation(txtres.SystemAccountCannotBeRemovedFromACompany);
                    }
                    else
                    {
                        DialogResult res = MsgBox.YesNo("User "+ lvitem.Text + " : " + txtres.Page_Companies_UserAllCompaniesAccess);
                        if (res == DialogResult.Yes)
                        {
                            if (!switchOffAllCompaniesAccess.Contains((int)lvitem.Tag))
                            {
                                switchOffAllCompaniesAccess.Add((int)lvitem.Tag);
                            }
                           

                            lvitem.Font = new Font(lvitem.Font, FontStyle.Regular);
                            lvAssignedItems.Items.Remove(lvitem);
                            lvItems.Items.Add(lvitem);
                        }

                    }
                }
                else if (company == null)
                {
                    User4Edit.tblUserRow userRow;
                    User4Edit ue = new User4Edit();
                    if (SrvcAcc.UserGetByID(this, (int)lvitem.Tag, out ue))
                        return;
                    userRow = ue.tblUser[0];

                    // Unlike the single remove, the system-account check applies here only to
                    // all-companies users; an ordinary system account moves like any other user.
                    if (userRow.UserAllCompaniesAccess == 1)
                    {
                        if (userRow.IsSystemAccount == true)
                        {
                            MsgBox.Exclamation(txtres.SystemAccountCannotBeRemovedFromACompany);
                        }
                        else
                        {
                            DialogResult res = MsgBox.YesNo(txtres.Page_Companies_UserAllCompaniesAccess);
                            if (res == DialogResult.Yes)
                            {
                                if (!switchOffAllCompaniesAccess.Contains((int)lvitem.Tag))
                                {
                                    switchOffAllCompaniesAccess.Add((int)lvitem.Tag);
                                }
                            
                                lvitem.Font = new Font(lvitem.Font, FontStyle.Regular);
                                lvAssignedItems.Items.Remove(lvitem);
                                lvItems.Items.Add(lvitem);
                            }

                        }
                    }
                    else
                    {
                        lvAssignedItems.Items.Remove(lvitem);
                        lvItems.Items.Add(lvitem);
                    }

                }
                else
                {
                    lvAssignedItems.Items.Remove(lvitem);
                    lvItems.Items.Add(lvitem);
                }
            }
            lvItems.Refresh();
            lvAssignedItems.Refresh();
            PropPage.Dirty = true;
            AutoResizeLVs();
            lvItems.SelectedItems.Clear();
            lvAssignedItems.SelectedItems.Clear();

            lvItems.Sort();
            lvAssignedItems.Sort();

            MakeButtonsContextSensitive();
        }

        #region Dispose and FormDesigner generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only sizes and names the form; pnlRoleUpDown and the list views are inherited from
        /// BaseAssignmentForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlRoleUpDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // ManageUsersForCompanyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 339);
            this.Name = "ManageUsersForCompanyForm";
            this.Text = "ManageUsersForCompanyForm";
            this.pnlRoleUpDown.ResumeLayout(false);
            this.pnlRoleUpDown.PerformLayout();
            this.ResumeLayout(false);
        }

        private IContainer components;
        #endregion
    }
}
