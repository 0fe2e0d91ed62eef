// Stand-in for the management console host program's main window: the scope tree of the snap-in's nodes, the
// result pane with the view of the selected node (list, form or message), and the actions pane with the actions and
// verbs of the node, its view and the selected rows. Property sheets open as dialogs (PropertySheetDialog).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using MmcAction = Microsoft.ManagementConsole.Action;
using MmcView = Microsoft.ManagementConsole.View;
using MmcConsole = Microsoft.ManagementConsole.Console;

namespace MMCHost
{
    public class ConsoleWindow : Form
    {
        private readonly SnapIn snapIn;
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly Panel resultPane = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel actionsPane = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, HideSelection = false };
        private readonly Label message = new Label { Dock = DockStyle.Fill, Padding = new Padding(12), Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 10f) };
        private readonly Timer follow = new Timer { Interval = 300 };
        private MmcView view;
        private int shownVersion = -1;
        private bool syncing;
        private bool rebuilding;

        public ConsoleWindow(SnapIn snapIn)
        {
            this.snapIn = snapIn;
            Text = "Console Root";
            ClientSize = new Size(1100, 700);
            MmcConsole.Window = this;
            snapIn.Console.SelectScopeNodeRequested += (s, e) => SelectScopeNode(e.ScopeNode);
            snapIn.Console.PropertySheetRequested += (s, e) => ShowSheet(e.Title, e.ScopeNode.GetPropertyPages());

            tree.ImageList = snapIn.SmallImages.List;
            list.SmallImageList = snapIn.SmallImages.List;
            tree.AfterSelect += (s, e) => ShowNode(e.Node == null ? null : (ScopeNode)e.Node.Tag);
            tree.BeforeExpand += (s, e) => ((ScopeNode)e.Node.Tag).DoExpand();
            list.SelectedIndexChanged += list_SelectedIndexChanged;
            list.DoubleClick += (s, e) => OpenProperties(true);

            SplitContainer outer = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            actionsPane.Dock = DockStyle.Right;
            actionsPane.Width = 240;
            actionsPane.BackColor = SystemColors.Window;
            outer.Panel1.Controls.Add(tree);
            outer.Panel2.Controls.Add(resultPane);
            outer.Panel2.Controls.Add(actionsPane);
            Controls.Add(outer);
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("E&xit", null, (s, e) => Close());
            menu.Items.Add(file);
            Controls.Add(menu);
            MainMenuStrip = menu;

            Load += (s, e) =>
            {
                outer.SplitterDistance = 260;
                SyncTree();
                tree.SelectedNode = tree.Nodes[0];
                follow.Tick += (o, a) => FollowModel();
                follow.Start();
            };
            FormClosed += (s, e) =>
            {
                follow.Stop();
                CloseView();
                snapIn.Shutdown();
            };
        }

        /// <summary>The scope node shown in the result pane.</summary>
        public ScopeNode SelectedScopeNode
        {
            get { return tree.SelectedNode == null ? null : (ScopeNode)tree.SelectedNode.Tag; }
        }

        /// <summary>The view in the result pane.</summary>
        public MmcView CurrentView
        {
            get { return view; }
        }

        #region Scope tree

        /// <summary>Shows what the snap-in changed in its nodes, lists and actions.</summary>
        private void FollowModel()
        {
            if (syncing || MmcConsole.ModelVersion == shownVersion)
                return;
            syncing = true;
            try
            {
                shownVersion = MmcConsole.ModelVersion;
                SyncTree();
                ShowResults();
                ShowActions();
            }
            finally
            {
                syncing = false;
            }
        }

        private void SyncTree()
        {
            shownVersion = MmcConsole.ModelVersion;
            SyncNodes(tree.Nodes, new[] { snapIn.RootNode });
            if (tree.Nodes.Count > 0 && !tree.Nodes[0].IsExpanded)
                tree.Nodes[0].Expand();
        }

        private static void SyncNodes(TreeNodeCollection treeNodes, IList<ScopeNode> scopeNodes)
        {
            for (int i = treeNodes.Count - 1; i >= 0; i--)
                if (!scopeNodes.Contains((ScopeNode)treeNodes[i].Tag))
                    treeNodes.RemoveAt(i);
            for (int i = 0; i < scopeNodes.Count; i++)
            {
                ScopeNode scope = scopeNodes[i];
                TreeNode treeNode = treeNodes.Cast<TreeNode>().FirstOrDefault(t => t.Tag == scope);
                if (treeNode == null)
                {
                    treeNode = new TreeNode { Tag = scope };
                    treeNodes.Insert(Math.Min(i, treeNodes.Count), treeNode);
                }
                if (treeNode.Text != scope.DisplayName)
                    treeNode.Text = scope.DisplayName;
                treeNode.ImageIndex = scope.ImageIndex;
                treeNode.SelectedImageIndex = scope.SelectedImageIndex >= 0 ? scope.SelectedImageIndex : scope.ImageIndex;
                SyncNodes(treeNode.Nodes, scope.Children);
            }
        }

        private void SelectScopeNode(ScopeNode node)
        {
            SyncTree();
            TreeNode found = Find(tree.Nodes, node);
            if (found != null)
                tree.SelectedNode = found;
        }

        private static TreeNode Find(TreeNodeCollection nodes, ScopeNode node)
        {
            foreach (TreeNode t in nodes)
            {
                if (t.Tag == node)
                    return t;
                TreeNode inner = Find(t.Nodes, node);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        #endregion

        #region Result pane

        /// <summary>Shows the node's view in the result pane and its actions.</summary>
        private void ShowNode(ScopeNode node)
        {
            CloseView();
            resultPane.Controls.Clear();
            if (node != null && node.ViewDescriptions.Count > 0)
                Run(() => OpenView(node));
            ShowResults();
            ShowActions();
        }

        /// <summary>Opens the view the node describes (its default one) and places it in the result pane.</summary>
        private void OpenView(ScopeNode node)
        {
            // Only the node's default view description is ever opened here. The console also lets
            // the user switch to the node's other view descriptions.
            view = MmcView.Open(node, node.ViewDescriptions[node.ViewDescriptions.DefaultIndex]);
            FormView form = view as FormView;
            if (form != null)
            {
                form.Control.Dock = DockStyle.Fill;
                resultPane.Controls.Add(form.Control);
            }
            else if (view is MmcListView)
            {
                resultPane.Controls.Add(list);
            }
            else
            {
                resultPane.Controls.Add(message);
            }
            view.Show();
        }

        private void CloseView()
        {
            if (view == null)
                return;
            MmcView closing = view;
            view = null;
            closing.Close();
        }

        private void ShowResults()
        {
            MmcListView listView = view as MmcListView;
            if (listView != null)
            {
                List<ResultNode> selected = listView.SelectedNodes.ToList();
                rebuilding = true;
                list.BeginUpdate();
                list.Items.Clear();
                list.Columns.Clear();
                foreach (MmcListViewColumn column in listView.Columns)
                    list.Columns.Add(column.Title, column.Width > 0 ? column.Width : 150);
                foreach (ResultNode result in listView.ResultNodes)
                {
                    ListViewItem item = new ListViewItem(result.DisplayName, result.ImageIndex) { Tag = result };
                    foreach (string sub in result.SubItemDisplayNames)
                        item.SubItems.Add(sub);
                    item.Selected = selected.Contains(result);
                    list.Items.Add(item);
                }
                list.EndUpdate();
                rebuilding = false;
            }
            MessageView messageView = view as MessageView;
            if (messageView != null)
            {
                message.Text = (messageView.IconId == MessageViewIcon.None ? string.Empty : messageView.IconId + ": ") + messageView.BodyText;
            }
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            MmcListView listView = view as MmcListView;
            if (listView == null || rebuilding)
                return;
            listView.Select(list.SelectedItems.Cast<ListViewItem>().Select(i => (ResultNode)i.Tag).ToArray());
            ShowActions();
        }

        #endregion

        #region Actions pane

        private void ShowActions()
        {
            actionsPane.SuspendLayout();
            actionsPane.Controls.Clear();
            ScopeNode node = SelectedScopeNode;
            if (node != null)
            {
                AddHeader(node.DisplayName);
                AddItems(node.ActionsPaneItems, a => node.DoAction(a));
                if (view != null)
                    AddItems(view.ActionsPaneItems, a => view.DoAction(a));
                // Refresh is always listed here and calls both the node and its view. The console
                // lists Refresh only when the snap-in turns on StandardVerbs.Refresh. Of the other
                // standard verbs, only Properties is offered here; Delete, Rename, Copy, Paste and
                // Print never are.
                AddVerb("Refresh", () => { node.DoRefresh(); if (view != null) view.DoRefresh(); });
                if ((node.EnabledStandardVerbs & StandardVerbs.Properties) != 0)
                    AddVerb("Properties", () => OpenProperties(false));
            }
            MmcListView listView = view as MmcListView;
            if (listView != null && listView.SelectedNodes.Count > 0)
            {
                AddHeader(listView.SelectionData.DisplayName ?? listView.SelectedNodes[0].DisplayName);
                AddItems(listView.SelectionData.ActionsPaneItems, a => listView.DoSelectionAction(a));
                if ((listView.SelectionData.EnabledStandardVerbs & StandardVerbs.Properties) != 0)
                    AddVerb("Properties", () => OpenProperties(true));
            }
            actionsPane.ResumeLayout();
        }

        private void AddHeader(string text)
        {
            actionsPane.Controls.Add(new Label { Text = text, AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(6, 10, 6, 4), BackColor = SystemColors.ControlLight });
        }

        private void AddItems(ActionsPaneItemCollection items, Action<MmcAction> run)
        {
            foreach (ActionsPaneItem item in items.ToList())
            {
                // Separators are skipped here and action icons are not shown, while the console's
                // actions pane draws both.
                MmcAction action = item as MmcAction;
                if (action != null)
                {
                    LinkLabel link = new LinkLabel { Text = action.DisplayName, AutoSize = true, Enabled = action.Enabled, Margin = new Padding(12, 2, 6, 2) };
                    link.LinkClicked += (s, e) => Run(() => run(action));
                    new ToolTip().SetToolTip(link, action.Description);
                    actionsPane.Controls.Add(link);
                }
                ActionGroup group = item as ActionGroup;
                if (group != null)
                {
                    AddHeader(group.DisplayName);
                    AddItems(group.Items, run);
                }
            }
        }

        private void AddVerb(string text, System.Action run)
        {
            LinkLabel link = new LinkLabel { Text = text, AutoSize = true, Margin = new Padding(12, 2, 6, 2) };
            link.LinkClicked += (s, e) => Run(run);
            actionsPane.Controls.Add(link);
        }

        /// <summary>Runs what the user picked; an exception the snap-in lets out is shown, as the console shows it.</summary>
        private void Run(System.Action run)
        {
            try
            {
                run();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Snap-in error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FollowModel();
            ShowActions();
        }

        #endregion

        /// <summary>Opens the property sheet of the selected rows (from the view) or of the selected scope node.</summary>
        private void OpenProperties(bool selection)
        {
            PropertyPageCollection pages;
            string title;
            MmcListView listView = view as MmcListView;
            if (selection && listView != null && listView.SelectedNodes.Count > 0)
            {
                pages = listView.GetPropertyPages();
                title = listView.SelectedNodes[0].DisplayName;
            }
            else
            {
                pages = SelectedScopeNode.GetPropertyPages();
                title = SelectedScopeNode.DisplayName;
            }
            ShowSheet(title + " Properties", pages);
        }

        private void ShowSheet(string title, PropertyPageCollection pages)
        {
            if (pages.Count == 0)
                return;
            using (PropertySheetDialog dialog = new PropertySheetDialog(title, pages))
                dialog.ShowDialog(this);
            FollowModel();
        }
    }
}
