/*
 * Shows an add-on's conflicts in a three-column list and, when asked, lets the user tick each line
 * to accept it. SetConflicts rebuilds the list from up to four conflict datasets. NoConflicts and
 * SupportLVCheckBoxes then read the new row count, so SupportLVCheckBoxes has to be called after
 * SetConflicts to reflect it. Every tick change checks whether all lines are now ticked and raises
 * ConflictListsChecked with that result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.AddOns;

namespace CalbeLorAdmin.Controls
{
    public delegate void ConflictListsCheckedEventHandler(object sender, ConflictListsCheckedEventArgs args);

    /// <summary>Raised when the user ticks or clears a conflict line.</summary>
    public class ConflictListsCheckedEventArgs : EventArgs
    {
        public ConflictListsCheckedEventArgs(bool allChecked)
        {
            AllChecked = allChecked;
        }

        /// <summary>
        /// True only when every line in the list is ticked at the moment of the change; an empty
        /// list also counts as all ticked.
        /// </summary>
        public bool AllChecked { get; private set; }
    }

    /// <summary>
    /// Lists what an add-on clashes with: missing requirements, file names, features and targets,
    /// and information-management data sources and models, one row per conflict.
    /// </summary>
    public class ConflictsForm : BaseForm
    {
        private readonly ListView lvConflicts;
        /// <summary>
        /// Set once at construction; when true, SupportLVCheckBoxes never shows tick boxes.
        /// </summary>
        private readonly bool _readOnly;

        public event ConflictListsCheckedEventHandler ConflictListsChecked;

        public ConflictsForm() : this(false)
        {
        }

        /// <param name="readOnly">true where the conflicts are only shown (an installed add-on's properties)</param>
        public ConflictsForm(bool readOnly)
        {
            _readOnly = readOnly;
            HelpTopic = new HelpTopic(GetType());
            lvConflicts = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvConflicts.Columns.Add("Conflict", 160);
            lvConflicts.Columns.Add("Name", 220);
            lvConflicts.Columns.Add("Add-on", 200);
            // Each tick or untick reruns the all-ticked check across the whole list, not just the
            // line that changed.
            lvConflicts.ItemChecked += (s, e) => OnConflictListsChecked();
            Controls.Add(lvConflicts);
            Text = "Conflicts";
        }

        public HelpTopic HelpTopic { get; private set; }

        public bool IsCyraliaCoreComponent { get; set; }

        /// <summary>True when the last SetConflicts found nothing to list.</summary>
        public bool NoConflicts
        {
            get { return lvConflicts.Items.Count == 0; }
        }

        /// <summary>
        /// Any argument may be null and is then skipped. Rows go in a fixed order: requirements,
        /// file names, defined features, defined targets, required features, required targets, data
        /// sources, data models. The third column holds the add-on title for file and defined rows,
        /// the version found for requirements, the conflict name for required rows and the
        /// description for data rows. The list is cleared first, so ticks from an earlier call are
        /// lost.
        /// </summary>
        public void SetConflicts(RequirementConflicts requirements, FileNameConflicts files, FeatureConflicts features, IMConflicts im)
        {
            lvConflicts.BeginUpdate();
            lvConflicts.Items.Clear();
            // Requirement rows join title and versions with a space, so a null versions cell
            // leaves a trailing space, e.g. "Sales ".
            if (requirements != null)
                foreach (RequirementConflicts.RequiresRow r in requirements.Requires)
                    Add("Required add-on", Cell(r, "ReqConflictAddOnTitle") + " " + Cell(r, "ReqConflictVersions"), Cell(r, "ReqConflictVersionFound"));
            if (files != null)
                foreach (FileNameConflicts.ConflictsRow r in files.Conflicts)
                    Add("File", Cell(r, "FileName"), Cell(r, "AddOnTitle"));
            if (features != null)
            {
                foreach (FeatureConflicts.DefinesFeaturesRow r in features.DefinesFeatures)
                    Add("Feature defined", Cell(r, "FeatureName"), Cell(r, "AddOnTitle"));
                foreach (FeatureConflicts.DefinesTargetsRow r in features.DefinesTargets)
                    Add("Target defined", Cell(r, "TargetName"), Cell(r, "AddOnTitle"));
                foreach (FeatureConflicts.RequiresFeaturesRow r in features.RequiresFeatures)
                    Add("Feature required", Cell(r, "FeatureName"), Cell(r, "ConflictName"));
                foreach (FeatureConflicts.RequiresTargetsRow r in features.RequiresTargets)
                    Add("Target required", Cell(r, "TargetName"), Cell(r, "ConflictName"));
            }
            if (im != null)
            {
                foreach (IMConflicts.DataSourcesRow r in im.DataSources)
                    Add("Data source", Cell(r, "Name"), Cell(r, "Description"));
                foreach (IMConflicts.DataModelsRow r in im.DataModels)
                    Add("Data model", Cell(r, "Name"), Cell(r, "Description"));
            }
            lvConflicts.EndUpdate();
        }

        /// <summary>Shows a tick box on each conflict line where the user may accept them.</summary>
        public void SupportLVCheckBoxes()
        {
            // Reads the count left by the last SetConflicts; with no rows the boxes stay hidden
            // even when the form is editable.
            lvConflicts.CheckBoxes = !_readOnly && !NoConflicts;
        }

        private void Add(string kind, string name, string addOn)
        {
            lvConflicts.Items.Add(new ListViewItem(new[] { kind, name, addOn }));
        }

        private static string Cell(DataRow row, string column)
        {
            // A DBNull cell becomes an empty string, so a missing value leaves the cell blank
            // instead of failing.
            return row.IsNull(column) ? string.Empty : row[column].ToString();
        }

        private void OnConflictListsChecked()
        {
            // With no subscriber the scan over all items is skipped.
            if (ConflictListsChecked == null)
                return;
            bool all = true;
            foreach (ListViewItem item in lvConflicts.Items)
                all &= item.Checked;
            ConflictListsChecked(this, new ConflictListsCheckedEventArgs(all));
        }
    }
}
