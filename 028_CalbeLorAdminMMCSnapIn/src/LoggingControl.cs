/*
 * Lets an administrator pick the server's log4net logging level from a drop-down and writes each
 * change straight away. On load, the list is filled with Debug and Info when cloud hosted, or with
 * all five levels otherwise. GetLogging then reads the stored row through SrvcAcc, selects the
 * matching item and attaches the change and drop-down handlers. _selectedLevel links these steps:
 * it holds the level that was read or the one being written.
 */
using System;
using System.Data.Sql;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Util;
using CalbeLorAdmin.Kernel;

using log4net.Core;

using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Logging;

namespace CalbeLorAdmin.MMCSnapIn
{
    public partial class LoggingControl : BaseControl
    {        
        /// <summary>
        /// A log4net Level.Value, compared with each item's Value to choose the selected entry.
        /// </summary>
        private int _selectedLevel;
        /// <summary>
        /// Filled by SrvcAcc.GetLogging and passed back to UpdateLogging when saving.
        /// </summary>
        private CalbeLorAdmin.DBSchema.Logging.Logging _logging;

        public LoggingControl()
        {
            InitializeComponent();
        }

        public int SelectedLevel
        {
            get
            {
                return _selectedLevel;
            }
        }

        private void CloudLoggingControl_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            if (SAASnapIn.Current.CloudHosted )
            {
                this.loggingLevelComboBox.Items.Add(Level.Debug);
                this.loggingLevelComboBox.Items.Add(Level.Info);
            }
            else
            {
                this.loggingLevelComboBox.Items.Add(Level.Debug);
                this.loggingLevelComboBox.Items.Add(Level.Info);
                this.loggingLevelComboBox.Items.Add(Level.Warn);
                this.loggingLevelComboBox.Items.Add(Level.Error);
                this.loggingLevelComboBox.Items.Add(Level.Fatal);
            }

            GetLogging();
        }

        private void GetLogging()
        {
            SrvcAcc.GetLogging(this, out _logging);

            // A null dataset, a null table or no rows disables the combo box, so no change can be
            // sent. Only the first row is read.
            if (_logging != null && _logging.tblLogging != null && _logging.tblLogging.Rows.Count > 0 && _logging.tblLogging[0] != null)
            {
                this._selectedLevel = _logging.tblLogging[0].LoggingLevel;                
                SetLevelOnComboBox();
            }
            else
            {
                loggingLevelComboBox.Enabled = false;
            }

            // Removing each handler before adding it keeps one subscription, since GetLogging runs
            // on load and again from SaveChanges.
            loggingLevelComboBox.SelectedIndexChanged -= new EventHandler(loggingLevelComboBox_SelectedIndexChanged);
            loggingLevelComboBox.SelectedIndexChanged += new EventHandler(loggingLevelComboBox_SelectedIndexChanged);
            loggingLevelComboBox.DropDown -= new EventHandler(loggingLevelComboBox_DropDown);
            loggingLevelComboBox.DropDown += new EventHandler(loggingLevelComboBox_DropDown);
        }

        private bool SaveChanges()
        {
            bool ret = false;
            LockingInfo li = null;

            // A false result reloads the stored level and shows successLabel. A true result
            // returns true to the caller.
            if (!SrvcAcc.UpdateLogging(this, this.SelectedLevel, _logging, out li))
            {
                GetLogging();
                this.successLabel.Visible = true;
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        private void loggingLevelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {            
            var levelSelected = (Level)loggingLevelComboBox.SelectedItem;
            // The equality check stops the selection made by SetLevelOnComboBox from sending the
            // same value again.
            if (levelSelected.Value != this._selectedLevel)
            {
                // Kept so the previous level can be put back on the combo when SaveChanges returns
                // true. For example, with Info stored and Debug picked, Info is reselected.
                int currentSelectedLevel = this._selectedLevel;
                this._selectedLevel = levelSelected.Value;    
                bool saved = SaveChanges();
                if (saved)
                {
                    _selectedLevel = currentSelectedLevel;
                    SetLevelOnComboBox();
                }
            }
        }

        private void SetLevelOnComboBox()
        {
            // If no item matches, for example a stored Warn while only Debug and Info are listed,
            // the current selection is left as it is.
            for (int i = 0; i < loggingLevelComboBox.Items.Count; i++)
            {                
                var level = (Level)loggingLevelComboBox.Items[i];

                if (_selectedLevel == level.Value)
                {
                    this.loggingLevelComboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Hides the saved notice as soon as the list is opened for another choice.
        /// </summary>
        private void loggingLevelComboBox_DropDown(object sender, EventArgs e)
        {
            this.successLabel.Visible = false;
        }  
    }
}
