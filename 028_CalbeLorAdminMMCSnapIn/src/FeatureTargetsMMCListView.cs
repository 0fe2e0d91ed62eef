/*
 * Lists the targets of the FeatureNode this view belongs to, taken from the tree that the parent
 * FeaturesNode last read (Node.Features.Data), and refills whenever that node raises Refreshed.
 * Adding, pasting and editing targets go to the server and then call Node.Features.LoadFeatures,
 * which rereads the whole tree, instead of editing the list here. Each result node's Tag is the
 * target's FeatureTargetID, which the selection actions use to find the rows again in the same
 * data. Copy and paste pass through the clipboard as the XML that CnPTargets writes and reads.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Sage.Common.Contracts;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.ManifestSchema.Common;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// A feature's targets. A user defined feature (any feature in core developer mode) takes new targets
    /// (TargetAddEditForm) and targets pasted as XML; selected targets are opened, or copied as XML (CnPTargets) to
    /// the clipboard.
    /// </summary>
    public class FeatureTargetsMMCListView : MmcListView
    {
        /// <summary>
        /// Action tags matched by the switches in OnAction and OnSelectionAction.
        /// </summary>
        private const string ADD_TARGET = "AddTarget";
        private const string PASTE_TARGETS = "PasteTargets";
        private const string TARGET_PROPERTIES = "TargetProperties";
        private const string COPY_TARGETS = "CopyTargets";

        /// <summary>
        /// Cast on every access; this view requires its scope node to be a FeatureNode.
        /// </summary>
        private FeatureNode Node
        {
            get { return (FeatureNode)this.ScopeNode; }
        }

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            this.Columns[0].Title = "Target";
            this.Columns[0].SetWidth(200);
            this.Columns.Add(new MmcListViewColumn("Type", 120));
            this.Columns.Add(new MmcListViewColumn("Action", 250));
            this.Columns.Add(new MmcListViewColumn("Launcher", 150));
            this.Columns.Add(new MmcListViewColumn("GUID", 250));
            // Add and paste are offered only when the feature tag is FM or the snap-in is in core
            // developer mode. Open and copy are offered for any feature.
            if (Node.FeatureTag == "FM" || SAASnapIn.Current.CyraliaCoreDeveloperMode)
            {
                this.ActionsPaneItems.Add(new Action("Add Target...", "Add a target to the feature", (int)IconEnumeration.AddNew, ADD_TARGET));
                this.ActionsPaneItems.Add(new Action("Paste Targets", "Add the targets copied to the clipboard to the feature", (int)IconEnumeration.Copy, PASTE_TARGETS));
            }
            Node.Refreshed += FeatureNode_Refreshed;
            FillTargetsList();
        }

        protected override void OnShutdown(SyncStatus status)
        {
            Node.Refreshed -= FeatureNode_Refreshed;
        }

        private void FeatureNode_Refreshed(object sender, EventArgs e)
        {
            FillTargetsList();
        }

        private FeatureTree.tblFeatureTargetRow[] Targets
        {
            // Evaluated against the current Data on every access, keeping only the rows whose
            // FeatureTargetFeatureID matches this node's feature.
            get { return Node.Features.Data.tblFeatureTarget.Where(t => t.FeatureTargetFeatureID == Node.FeatureID).ToArray(); }
        }

        public void FillTargetsList()
        {
            this.ResultNodes.Clear();
            foreach (FeatureTree.tblFeatureTargetRow target in Targets)
            {
                ResultNode node = new ResultNode { DisplayName = target.FeatureTargetName, Tag = target.FeatureTargetID };
                // Sub-items follow the column order: the type caption from TTTools, then action,
                // launcher and GUID.
                node.SubItemDisplayNames.AddRange(new[] { TTTools.GetTargetTypeCaption((TargetType)target.FeatureTargetFeatureTargetType),
                    target.FeatureTargetAction, target.FeatureTargetLauncher, target.FeatureTargetGUID });
                this.ResultNodes.Add(node);
            }
        }

        protected override void OnAction(Action action, AsyncStatus status)
        {
            switch ((string)action.Tag)
            {
                case ADD_TARGET:
                    using (TargetAddEditForm form = new TargetAddEditForm(Node.FeatureID, Node.Feature.FeatureGUID, null))
                    {
                        // The whole feature tree is reloaded only when the form closes with OK.
                        if (this.SnapIn.Console.ShowDialog(form) == DialogResult.OK)
                            Node.Features.LoadFeatures();
                    }
                    break;
                case PASTE_TARGETS:
                    PasteTargets(Clipboard.GetText());
                    break;
            }
        }

        /// <summary>
        /// Adds the targets of the XML (as CnPTargets writes it) to the feature. A pasted target whose GUID the site
        /// already has is a copy and takes a new GUID.
        /// </summary>
        public bool PasteTargets(string xml)
        {
            CutAndPasteTargets pasted;
            try
            {
                // Any exception while reading or converting the XML is reported and ends the paste
                // with false, adding nothing.
                pasted = CnPTargets.Deserialize(xml).CreateDataSet();
            }
            catch (Exception ex)
            {
                MsgBox.Error(null, "The clipboard holds no targets.", ex);
                return false;
            }
            TargetList list = new TargetList();
            foreach (CutAndPasteTargets.TargetsRow target in pasted.Targets)
            {
                TargetList.tblFeatureTargetRow row = list.tblFeatureTarget.NewtblFeatureTargetRow();
                row.FeatureTargetFeatureID = Node.FeatureID;
                // The GUID check runs over every target in the loaded data, not just this
                // feature's, and ignores case. A target copied from this data therefore gets a
                // fresh GUID, while one whose GUID is not present keeps it.
                row.FeatureTargetGUID = Node.Features.Data.tblFeatureTarget.Any(t => string.Equals(t.FeatureTargetGUID, target.Guid, StringComparison.OrdinalIgnoreCase))
                    ? Guid.NewGuid().ToString() : target.Guid;
                row.FeatureTargetName = target.Name;
                row.FeatureTargetFeatureTargetType = target.Type;
                row.FeatureTargetAction = target.Action;
                row.FeatureTargetLauncher = target.Launcher;
                row.FeatureTargetDescription = target.Description;
                // The web URL is never taken from the pasted data; each pasted row gets an empty
                // one.
                row.FeatureTargetWebURL = string.Empty;
                list.tblFeatureTarget.AddtblFeatureTargetRow(row);
            }
            LockingInfo info;
            // An empty paste makes no server call. Both an empty paste and a true result from
            // TargetAdd return false without reloading.
            if (list.tblFeatureTarget.Count == 0 || SrvcAcc.TargetAdd(null, list, out info))
                return false;
            // True is returned only after TargetAdd returned false and the features have been
            // reread.
            Node.Features.LoadFeatures();
            return true;
        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            this.SelectionData.ActionsPaneItems.Clear();
            // With nothing selected, the selection data is cleared entirely. Otherwise it
            // describes all selected nodes and is marked as multiple when more than one is
            // selected.
            if (this.SelectedNodes.Count == 0)
            {
                this.SelectionData.Clear();
                return;
            }
            this.SelectionData.Update(this.SelectedNodes.ToArray(), this.SelectedNodes.Count > 1, null, this.SelectedNodes[0].DisplayName);
            // Opening needs exactly one target, while copying works for any non-empty selection.
            if (this.SelectedNodes.Count == 1)
                this.SelectionData.ActionsPaneItems.Add(new Action("Target Properties...", "Open the target", (int)IconEnumeration.Update, TARGET_PROPERTIES));
            this.SelectionData.ActionsPaneItems.Add(new Action("Copy Targets", "Copy the selected targets to the clipboard as XML", (int)IconEnumeration.Copy, COPY_TARGETS));
        }

        protected override void OnSelectionAction(Action action, AsyncStatus status)
        {
            switch ((string)action.Tag)
            {
                case TARGET_PROPERTIES:
                    // The row is found by the Tag in the currently loaded data, and the form
                    // receives the feature tag along with it.
                    FeatureTree.tblFeatureTargetRow target = Node.Features.Data.tblFeatureTarget.FindByFeatureTargetID((int)this.SelectedNodes[0].Tag);
                    using (TargetAddEditForm form = new TargetAddEditForm(target, Node.FeatureTag))
                    {
                        if (this.SnapIn.Console.ShowDialog(form) == DialogResult.OK)
                            Node.Features.LoadFeatures();
                    }
                    break;
                case COPY_TARGETS:
                    Clipboard.SetText(CopyTargets());
                    break;
            }
        }

        /// <summary>The selected targets as XML (CnPTargets).</summary>
        public string CopyTargets()
        {
            CnPTargets targets = new CnPTargets();
            // Targets are added in selection order, each looked up by its Tag in the loaded data.
            foreach (ResultNode node in this.SelectedNodes)
                targets.Add(new CnPTarget(Node.Features.Data.tblFeatureTarget.FindByFeatureTargetID((int)node.Tag)));
            return targets.Serialize();
        }
    }
}
