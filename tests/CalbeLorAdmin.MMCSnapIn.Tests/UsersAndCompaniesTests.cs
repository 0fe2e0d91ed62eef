/*
 * Drives the users and companies parts of the snap-in through their own list views, property
 * sheets and forms, on the fixture's configuration database. Tests seed rows straight into tables
 * with parameterised SQL, using names made unique by SnapInFixture.NewName so that rows left by
 * other tests never match. A property sheet is caught by hooking the console's
 * PropertySheetRequested event while an action runs, then shown in a PropertySheetDialog whose
 * tabs are selected by index before their controls are found by name. Message box texts handed
 * back by Dialogs.Run are asserted on, and each test then checks both the list rows and the stored
 * rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn.Forms;
using Microsoft.ManagementConsole;
using MMCHost;
using Npgsql;
using Xunit;
using Action = Microsoft.ManagementConsole.Action;
using View = Microsoft.ManagementConsole.View;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>The users and companies nodes, run as the console stand-in runs them, on the tests' configuration database.</summary>
    public partial class SnapInTests
    {
        private object Sql(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(site.Connection(site.Database)))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Login name and display name are both set to the login. The unboxing cast throws unless
        /// UserID comes back as a boxed int.
        /// </summary>
        private int NewUser(string login)
        {
            return (int)Sql("INSERT INTO tblUser (UserLoginName, UserName) VALUES (@p0, @p0) RETURNING UserID", login);
        }

        /// <summary>
        /// Searches every descendant of root, not just its direct children. Single throws unless
        /// exactly one control has that name, so a renamed or duplicated control fails here.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Items of other kinds are skipped by OfType, and Single requires exactly one action
        /// carrying the tag.
        /// </summary>
        private static Action Tagged(ActionsPaneItemCollection actions, string tag)
        {
            return actions.OfType<Action>().Single(a => (string)a.Tag == tag);
        }

        /// <summary>The sheet the snap-in asks the console for while <paramref name="ask"/> runs, shown as the console shows it.</summary>
        private PropertySheetDialog SheetAskedFor(System.Action ask)
        {
            PropertySheetDialog sheet = null;
            // Builds and shows the sheet from the scope node named in the request. If several
            // requests are raised while ask runs, the last one wins; if none is raised, null is
            // returned.
            EventHandler<PropertySheetEventArgs> open = (s, e) => sheet = Show(e.ScopeNode.GetPropertyPages());
            site.SnapIn.Console.PropertySheetRequested += open;
            ask();
            // Unsubscribing keeps later requests in the same test from opening extra sheets.
            site.SnapIn.Console.PropertySheetRequested -= open;
            return sheet;
        }

        private static PropertySheetDialog Show(PropertyPageCollection pages)
        {
            // The dialog is modeless. DoEvents lets the queued window messages run once before
            // callers read the pages.
            PropertySheetDialog sheet = new PropertySheetDialog("Properties", pages);
            sheet.Show();
            Application.DoEvents();
            return sheet;
        }

        private static Control Page(PropertySheetDialog sheet, int index)
        {
            // Expects exactly one TabControl as a direct child of the sheet. The tab is selected
            // and messages are pumped so the page is shown, then the page's first child control is
            // returned.
            TabControl tabs = sheet.Controls.OfType<TabControl>().Single();
            tabs.SelectedIndex = index;
            Application.DoEvents();
            return tabs.TabPages[index].Controls[0];
        }

        private UsersMMCListView OpenUsers()
        {
            // Uses the root's single UsersNode and its first view description.
            UsersNode node = site.Root.Children.OfType<UsersNode>().Single();
            return (UsersMMCListView)View.Open(node, node.ViewDescriptions[0]);
        }

        private PropertySheetDialog UserSheet(UsersMMCListView list, int userID)
        {
            // The row must be selected first, because the Properties action is read from the
            // selection's action pane items.
            list.Select(list.NodeOf(userID));
            return SheetAskedFor(() => list.DoSelectionAction(Tagged(list.SelectionData.ActionsPaneItems, "Properties")));
        }

        [Fact]
        public void Users_sheet_saves_each_page_and_the_list_shows_it()
        {
            // Sets something on each of the five pages and applies, then reverses the two
            // general-page flags and applies again. The final state is read back through the
            // service.
            int userID = NewUser(SnapInFixture.NewName("user"));
            string role = SnapInFixture.NewName("role");
            Sql("INSERT INTO tblRole (RoleName) VALUES (@p0)", role);
            int companyID = (int)Sql("INSERT INTO tblCompany (CompanyName) VALUES (@p0) RETURNING CompanyID", SnapInFixture.NewName("company"));
            UsersMMCListView list = OpenUsers();
            using (PropertySheetDialog sheet = UserSheet(list, userID))
            {
                Control general = Page(sheet, 0);
                Find<CheckBox>(general, "chbCanEditRoles").Checked = true;
                Find<CheckBox>(general, "chbUserEnabled").Checked = false;
                Page(sheet, 1).Controls.OfType<TextBox>().Single().Text = "Ada Lovelace";
                CheckedListBox roles = Page(sheet, 2).Controls.OfType<CheckedListBox>().Single();
                // Finds the role by name and the company by ID among all listed rows. FindIndex
                // gives -1 when nothing matches, which makes SetItemChecked throw.
                roles.SetItemChecked(roles.Items.Cast<UserForEdit.tblRoleRow>().ToList().FindIndex(r => r.RoleName == role), true);
                CheckedListBox companies = Page(sheet, 3).Controls.OfType<CheckedListBox>().Single();
                companies.SetItemChecked(companies.Items.Cast<UserForEdit.tblCompanyRow>().ToList().FindIndex(c => c.CompanyID == companyID), true);
                Page(sheet, 4).Controls.OfType<CheckBox>().Single().Checked = true;
                // Apply must return true and raise no message box.
                Assert.Empty(Dialogs.Run(() => Assert.True(sheet.Sheet.Apply())));

                // ID, name, roles, administrator, status, web user, API user
                Assert.Equal(new[] { userID.ToString(), "Ada Lovelace", role + " ", "No", "Disabled", "No", "Yes" }, list.NodeOf(userID).SubItemDisplayNames);
                // Assert.Equal compares a boxed value here, so the column must read back as an
                // int, not a short or a long.
                Assert.Equal(1, Sql("SELECT UserCanEditRoles FROM tblUser WHERE UserID = @p0", userID));
                // The second Apply on the same sheet must still work. The status column (index 4
                // in the order above) must then follow the flag.
                Find<CheckBox>(Page(sheet, 0), "chbUserEnabled").Checked = true;
                Find<CheckBox>(Page(sheet, 0), "chbCanEditRoles").Checked = false;
                Assert.Empty(Dialogs.Run(() => Assert.True(sheet.Sheet.Apply())));
                Assert.Equal("Enabled", list.NodeOf(userID).SubItemDisplayNames[4]);
            }
            UserForEdit user;
            // Asserted false, as the other SrvcAcc calls are. The loaded user must show the flag
            // cleared by the second Apply and the single company link made by the first.
            Assert.False(SrvcAcc.UserGetForEditById(null, userID, out user));
            Assert.Equal(0, user.tblUser[0].UserCanEditRoles);
            Assert.Equal(companyID, user.refUserCompany.Single().CompanyID);
        }

        [Fact]
        public void A_second_editor_of_a_user_is_refused_by_the_OpLock_check()
        {
            int userID = NewUser(SnapInFixture.NewName("user"));
            UsersMMCListView list = OpenUsers();
            // Both sheets load the user before either one applies.
            using (PropertySheetDialog first = UserSheet(list, userID))
            using (PropertySheetDialog second = UserSheet(list, userID))
            {
                Page(first, 1).Controls.OfType<TextBox>().Single().Text = "First editor";
                Page(second, 1).Controls.OfType<TextBox>().Single().Text = "Second editor";
                // Order matters: once the first Apply has stored its change, the second sheet's
                // data is out of date. Its Apply must then return false and show the "changed or
                // removed by someone else" message.
                Assert.Empty(Dialogs.Run(() => Assert.True(first.Sheet.Apply())));
                Assert.Contains(Dialogs.Run(() => Assert.False(second.Sheet.Apply())), m => m.Contains("changed or removed by someone else"));
            }
            Assert.Equal("First editor", Sql("SELECT UserName FROM tblUser WHERE UserID = @p0", userID));
        }

        [Fact]
        public void Link_users_links_an_identity_to_a_user_makes_a_new_one_and_disables_the_unlinked()
        {
            int linked = NewUser(SnapInFixture.NewName("linked"));
            int unlinked = NewUser(SnapInFixture.NewName("unlinked"));
            string identity = SnapInFixture.NewName("S-1"), newIdentity = SnapInFixture.NewName("S-2"), newUser = SnapInFixture.NewName("ACME_new");
            // identities.txt lies beside the test binaries and holds one "identity;name" pair per
            // line. The first pair is linked to an existing user by selection; the second names a
            // user not yet in the table.
            File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "identities.txt"),
                new[] { identity + ";ACME_linked", newIdentity + ";" + newUser });
            using (LinkUsersForm form = new LinkUsersForm())
            {
                form.Show();
                ListView identities = Find<ListView>(form, "resultsListView"), users = Find<ListView>(form, "existingUserListView");
                identities.Items.Cast<ListViewItem>().Single(i => i.Text == "ACME_linked").Selected = true;
                // The users list shows IDs left-padded with zeros to three digits, so user 7
                // appears as "007". IDs of four or more digits are shown unchanged.
                users.Items.Cast<ListViewItem>().Single(i => i.Text == linked.ToString().PadLeft(3, '0')).Selected = true;
                // Control.OnClick is protected, so it is invoked through reflection to raise the
                // list's Click event, as a user's click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(users, new object[] { EventArgs.Empty });
                Assert.Contains("Users updated successfully.", Dialogs.Run(() => Find<Button>(form, "okButton").PerformClick(), DialogResult.Yes));
            }
            // The linked user takes the identity, the new login is created with the second
            // identity, and the user left unlinked is marked disabled.
            Assert.Equal(identity, Sql("SELECT UserIdentity FROM tblUser WHERE UserID = @p0", linked));
            Assert.Equal(newIdentity, Sql("SELECT UserIdentity FROM tblUser WHERE UserLoginName = @p0", newUser));
            Assert.Equal(1, Sql("SELECT Disabled FROM tblUser WHERE UserID = @p0", unlinked));
        }

        [Fact]
        public void Companies_node_adds_a_company_with_its_database_edits_it_and_deletes_it()
        {
            CompaniesNode node = site.Root.Children.OfType<CompaniesNode>().Single();
            CompaniesMMCListView list = (CompaniesMMCListView)View.Open(node, node.ViewDescriptions[0]);
            string existing = SnapInFixture.NewName("Existing"), payment = SnapInFixture.NewName("payments");
            Sql("INSERT INTO tblCompany (CompanyName) VALUES (@p0)", existing);
            int paymentID = (int)Sql("INSERT INTO tblPaymentConfiguration (PaymentConfigurationName) VALUES (@p0) RETURNING PaymentConfigurationID", payment);
            int userID = NewUser(SnapInFixture.NewName("user"));
            // For example, "Co 1a2b3c4d5e" gives the database name "Co_1a2b3c4d5e". The list's
            // database column must show that name.
            string name = "Co " + Guid.NewGuid().ToString("N").Substring(0, 10), database = name.Replace(' ', '_');

            using (PropertySheetDialog sheet = SheetAskedFor(() => list.DoAction(Tagged(list.ActionsPaneItems, "AddCompany"))))
            {
                TextBox companyName = Find<TextBox>(Page(sheet, 0), "txtName");
                // The hyphen is neither a letter, a digit nor an underscore, so OK must fail with
                // the database-name message.
                companyName.Text = "Not-alphanumeric";
                Assert.Contains("The company database name may contain letters, digits and underscores only.", Dialogs.Run(() => Assert.False(sheet.Sheet.OK())));
                // The existing name in upper case, e.g. "EXISTING_ABC…", must still be refused, so
                // the duplicate check ignores case.
                companyName.Text = existing.ToUpperInvariant();
                Assert.Contains("A company named '" + existing.ToUpperInvariant() + "' already exists.", Dialogs.Run(() => Assert.False(sheet.Sheet.OK())));
                companyName.Text = name;
                Assert.Contains("Database creation successfully completed.", Dialogs.Run(() => Assert.True(sheet.Sheet.OK())));
            }
            ResultNode row = list.ResultNodes.Single(n => n.DisplayName == name);
            Assert.Equal(database, row.SubItemDisplayNames[1]);
            // The row's Tag holds the company ID, which is used to find the row again after the
            // rename.
            int companyID = (int)row.Tag;

            list.Select(row);
            using (PropertySheetDialog sheet = Show(list.GetPropertyPages()))
            {
                Find<TextBox>(Page(sheet, 0), "txtName").Text = name + " Ltd";
                Control users = Page(sheet, 1);
                // The user's row is found by its ID in Tag and moved across with the single-assign
                // button.
                Find<ListView>(users, "lvItems").Items.Cast<ListViewItem>().Single(i => (int)i.Tag == userID).Selected = true;
                Find<Button>(users, "btnAssignOne").PerformClick();
                ComboBox payments = Find<ComboBox>(Page(sheet, 2), "cmbPayments");
                // IndexOf returns -1 if the payment name is missing, and setting SelectedIndex to
                // -1 clears the selection.
                payments.SelectedIndex = payments.Items.IndexOf(payment);
                Find<CheckBox>(Page(sheet, 3), "useCompanyForContactsCheckBox").Checked = false;
                Assert.Empty(Dialogs.Run(() => Assert.True(sheet.Sheet.Apply())));
            }
            // Each page's change is checked in its own table.
            Assert.Equal(name + " Ltd", Sql("SELECT CompanyName FROM tblCompany WHERE CompanyID = @p0", companyID));
            Assert.Equal(userID, Sql("SELECT UserID FROM refUserCompany WHERE CompanyID = @p0", companyID));
            Assert.Equal(paymentID, Sql("SELECT PaymentConfigurationID FROM refPaymentConfigurationCompany WHERE CompanyID = @p0", companyID));
            Assert.Equal(int.MaxValue - 1, Sql("SELECT CompanyUsage FROM tblCompany WHERE CompanyID = @p0", companyID));

            // The row is looked up again by ID because its display name changed.
            list.Select(list.ResultNodes.Single(n => (int)n.Tag == companyID));
            Assert.Contains(Dialogs.Run(() => list.DoSelectionAction(Tagged(list.SelectionData.ActionsPaneItems, "UpdateDatabase"))),
                m => m.EndsWith("Database updated to version: 17.0.5.0"));
            // Delete asks for confirmation first, so DialogResult.Yes is passed.
            Assert.Contains("Database deletion successfully completed.",
                Dialogs.Run(() => list.DoSelectionAction(Tagged(list.SelectionData.ActionsPaneItems, "DeleteCompany")), DialogResult.Yes));
            Assert.DoesNotContain(list.ResultNodes, n => (int)n.Tag == companyID);
            using (NpgsqlConnection connection = new NpgsqlConnection(site.Connection("postgres")))
            {
                connection.Open();
                // COUNT(*) is bigint in PostgreSQL and comes back as a long, hence 0L. The count
                // is taken on the postgres database because the company database itself is gone.
                Assert.Equal(0L, new NpgsqlCommand("SELECT COUNT(*) FROM pg_database WHERE datname = '" + database + "'", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void Bulk_creation_creates_several_companies_in_one_go()
        {
            List<string> names;
            // The form is given 2, and the test expects exactly two listed company names.
            using (CompanyBulkCreationForm form = new CompanyBulkCreationForm(2))
            {
                form.Show();
                // Waits until the form reports Finished before its list is read.
                Dialogs.Until(() => form.Finished);
                names = form.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
            }
            try
            {
                Assert.Equal(2, names.Count);
                foreach (string name in names)
                    Assert.Equal(name.Replace(' ', '_'), Sql("SELECT ActualDatabaseName FROM tblCompany WHERE CompanyName = @p0", name));
            }
            finally
            {
                // Runs in finally, so the company databases are dropped even when an assertion
                // fails. Each database name is the company name with underscores for spaces.
                names.ForEach(n => site.DropDatabase(n.Replace(' ', '_')));
            }
        }

        [Fact]
        public void A_company_database_is_not_created_from_a_bacpac()
        {
            // ShowDialog must end with a message saying the database cannot be created from the
            // given file.
            using (DBCreateFromBacpacProgressForm form = new DBCreateFromBacpacProgressForm("bacpac_db", "https://127.0.0.1/company.bacpac", "Bacpac Co"))
                Assert.Contains(Dialogs.Run(() => form.ShowDialog()), m => m.Contains("cannot be created from it"));
        }
    }
}
