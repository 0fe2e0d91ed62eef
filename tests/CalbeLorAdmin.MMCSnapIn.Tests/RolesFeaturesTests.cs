/*
 * Drives the Roles and Features scope nodes through their actions and dialogs, then checks the
 * outcome through the SrvcAcc service calls. Each service call is expected to return false before
 * its out value is read. Rows are inserted straight into the configuration database with
 * Modal.Sql, so the views see data the test controls. The Authorise and AddFeature helpers open a
 * node's dialog through its tagged action, fill it in and close it with its own button.
 * ReturnsForm, deriving from CalbeLor.BaseForm, is the type the target browser is pointed at.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.Roles;
using CalbeLorAdmin.Kernel;
using Microsoft.ManagementConsole;
using Xunit;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>
    /// Roles and features as the console's Roles and Features nodes edit them, with the dialogs they open.
    /// </summary>
    public class RolesFeaturesTests : IClassFixture<SnapInFixture>
    {
        private readonly SnapInFixture site;

        public RolesFeaturesTests(SnapInFixture site)
        {
            this.site = site;
        }

        /// <summary>Ticks or clears the feature in the role's Authorise Features dialog and presses OK.</summary>
        private void Authorise(RolesMMCListView roles, ResultNode role, int featureID, bool authorised)
        {
            // The AuthoriseFeatures action belongs to the selection, so the role has to be
            // selected before the action is looked up in SelectionData.
            roles.Select(role);
            Modal.With<ManageFeaturesForRoleForm>(() => roles.DoSelectionAction(Modal.Action(roles.SelectionData.ActionsPaneItems, "AuthoriseFeatures")), form =>
            {
                // Tree nodes are keyed by the feature ID as a string and searched at every depth;
                // Single throws if the feature is missing from the tree or appears twice.
                Modal.Find<TreeView>(form, "tv").Nodes.Find(featureID.ToString(), true).Single().Checked = authorised;
                Modal.Find<Button>(form, "btnOK").PerformClick();
            });
        }

        [Fact]
        public void A_role_is_given_a_feature_and_it_is_taken_away()
        {
            // RETURNING hands back the new key, so the test knows the role's ID without a second
            // query.
            int roleID = Convert.ToInt32(Modal.Sql(site, "INSERT INTO tblRole (RoleName) VALUES ('Clerks') RETURNING RoleID"));
            int featureID = Convert.ToInt32(Modal.Sql(site, "INSERT INTO tblFeature (FeatureGUID, FeatureName, FeatureFeatureSourceID) VALUES (@p0, 'Invoices', 1) RETURNING FeatureID",
                Guid.NewGuid().ToString()));
            RolesMMCListView roles = Modal.Open<RolesMMCListView>(site.Root.Children.OfType<RolesNode>().Single());
            ResultNode clerks = roles.ResultNodes.Single(r => r.DisplayName == "Clerks");

            // Ticking the feature and pressing OK should leave exactly one refRoleFeature row,
            // holding the new feature's ID.
            Authorise(roles, clerks, featureID, true);
            RoleForEdit role;
            Assert.False(SrvcAcc.RoleGetForEditByID(null, roleID, out role));
            Assert.Equal(featureID, Assert.Single(role.refRoleFeature).FeatureID);

            // The Clerks node is looked up again from the list's current result nodes rather than
            // reusing the earlier reference.
            Authorise(roles, roles.ResultNodes.Single(r => r.DisplayName == "Clerks"), featureID, false);
            Assert.False(SrvcAcc.RoleGetForEditByID(null, roleID, out role));
            Assert.Empty(role.refRoleFeature);
            roles.Close();

            // A feature changed since it was read is not overwritten.
            FeatureTree tree;
            // The tree is read once, so read.OpLock is the lock value from before either update.
            Assert.False(SrvcAcc.FeatureGetTree(null, out tree));
            FeatureTree.tblFeatureRow read = tree.tblFeature.FindByFeatureID(featureID);
            CalbeLorAdmin.DBSchema.LockingInfo info;
            // The first update carries the OpLock that was just read, so it is accepted.
            Assert.False(SrvcAcc.FeatureUpdate(null, "Sales invoices", read.FeatureGUID, featureID, read.OpLock, out info));
            // The second update sends the same, now outdated OpLock and must throw instead of
            // overwriting the name saved a line earlier.
            Assert.Throws<InvalidOperationException>(() => SrvcAcc.FeatureUpdate(null, "Invoices", read.FeatureGUID, featureID, read.OpLock, out info));
        }

        /// <summary>Adds a user defined feature through the Features node's dialog; the messages it showed come back.</summary>
        private static System.Collections.Generic.List<string> AddFeature(FeaturesNode features, string name, params string[] guids)
        {
            return Modal.With<AddEditFeatureManualForm>(() => features.DoAction(Modal.Action(features.ActionsPaneItems, "AddUserDefinedFeature")), form =>
            {
                Modal.Find<TextBox>(form, "txtName").Text = name;
                foreach (string guid in guids)
                {
                    Modal.Find<TextBox>(form, "txtGuid").Text = guid;
                    Modal.Find<Button>(form, "btnOk").PerformClick();
                }
            });
        }

        [Fact]
        public void A_user_defined_feature_takes_a_target_picked_from_an_assembly_and_its_targets_paste_into_another()
        {
            FeaturesNode features = site.Root.Children.OfType<FeaturesNode>().Single();
            // A GUID already used by a feature is needed for the refusal check: the first existing
            // feature's GUID is taken, or a Core feature is inserted when the table is empty.
            string usedGuid = features.Data.tblFeature.Count > 0 ? features.Data.tblFeature[0].FeatureGUID
                : (string)Modal.Sql(site, "INSERT INTO tblFeature (FeatureGUID, FeatureName, FeatureFeatureSourceID) VALUES (@p0, 'Core', 1) RETURNING FeatureGUID", Guid.NewGuid().ToString());
            // The features are reloaded so the node sees a row that may have just been inserted by
            // SQL.
            features.LoadFeatures();
            // Two GUIDs are typed in turn: the used one is refused with a message and the dialog
            // stays open, then the fresh one is accepted.
            Assert.Contains("Generete unique GUID.", AddFeature(features, "Returns", usedGuid, Guid.NewGuid().ToString()));
            AddFeature(features, "Exchanges", Guid.NewGuid().ToString());
            FeatureNode returns = features.Children.OfType<FeatureNode>().Single(n => n.DisplayName == "Returns");
            FeatureNode exchanges = features.Children.OfType<FeatureNode>().Single(n => n.DisplayName == "Exchanges");

            FeatureTargetsMMCListView targets = Modal.Open<FeatureTargetsMMCListView>(returns);
            Modal.With<TargetAddEditForm>(() => targets.DoAction(Modal.Action(targets.ActionsPaneItems, "AddTarget")), form =>
            {
                Modal.Find<TextBox>(form, "txtTargetName").Text = "Returns form";
                Modal.With<SelectTargetActionForm>(() => Modal.Find<Button>(form, "btnBrowse").PerformClick(), select =>
                {
                    // Only the dialog's top-level controls and their direct children are gathered,
                    // which is as deep as the text box, list and buttons sit.
                    Control[] all = select.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).ToArray();
                    all.OfType<TextBox>().Single().Text = typeof(ReturnsForm).Assembly.Location;
                    // Loading the assembly from its file fills the list box with its types, and
                    // ReturnsForm is one of them.
                    all.OfType<Button>().Single(b => b.Text == "&Load").PerformClick();
                    ListBox types = all.OfType<ListBox>().Single();
                    types.SelectedItem = typeof(ReturnsForm);
                    all.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Modal.Find<Button>(form, "btnSave").PerformClick();
            });
            FeatureTree.tblFeatureTargetRow added = features.Data.tblFeatureTarget.Single(t => t.FeatureTargetFeatureID == returns.FeatureID);
            // The saved target's action is the chosen type's full name.
            Assert.Equal(typeof(ReturnsForm).FullName, added.FeatureTargetAction);

            targets.Select(targets.ResultNodes.Single());
            targets.DoSelectionAction(Modal.Action(targets.SelectionData.ActionsPaneItems, "CopyTargets"));
            // Copying puts the target on the clipboard as XML carrying its GUID, its name and the
            // type AppToRun.
            Assert.Contains("<Target Guid=\"" + added.FeatureTargetGUID + "\" Name=\"Returns form\" Type=\"AppToRun\"", Clipboard.GetText());
            FeatureTargetsMMCListView other = Modal.Open<FeatureTargetsMMCListView>(exchanges);
            other.DoAction(Modal.Action(other.ActionsPaneItems, "PasteTargets"));
            FeatureTree.tblFeatureTargetRow pasted = features.Data.tblFeatureTarget.Single(t => t.FeatureTargetFeatureID == exchanges.FeatureID);
            // Pasting into Exchanges keeps the name and the action but gives the target a new
            // GUID, so both features can hold it.
            Assert.Equal(new[] { "Returns form", added.FeatureTargetAction }, new[] { pasted.FeatureTargetName, pasted.FeatureTargetAction });
            Assert.NotEqual(added.FeatureTargetGUID, pasted.FeatureTargetGUID);

            // XML that breaks the shipped schema (a target without its action) adds nothing.
            Assert.Contains(Modal.With<Form>(() => Assert.False(other.PasteTargets(
                "<Targets><Target Guid=\"" + Guid.NewGuid() + "\" Name=\"Broken\" Type=\"Form\" /></Targets>")), f => { }), m => m.StartsWith("The clipboard holds no targets."));
            targets.Close();
            other.Close();
        }
    }
}

namespace CalbeLor
{
    /// <summary>The base of the forms a target may run (the accounting host's, by name).</summary>
    public class BaseForm : System.Windows.Forms.Form
    {
    }
}

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>
    /// The target browser test picks this type, through its CalbeLor.BaseForm base, as a target's
    /// action.
    /// </summary>
    public class ReturnsForm : CalbeLor.BaseForm
    {
    }
}
