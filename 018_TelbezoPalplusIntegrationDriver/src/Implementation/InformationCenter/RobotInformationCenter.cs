/*
 * Collects issues reported for a driver, keyed by id, and shows them through a system-tray icon.
 * SetIssue adds, replaces or removes an entry, and shows a warning balloon only when an id first
 * appears. The icon stays visible only while entries exist. Clicking the icon validates the
 * configuration when connected, then lists every entry in a message box. A driver disconnect
 * clears the entries and hides the icon. When ShowDesktopInformationCenter is false, both SetIssue
 * and the click do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter
{
    /// <summary>
    /// One issue entry: its id, a category used as a heading, and the messages listed under it.
    /// </summary>
    class InormationItem
    {
        internal string ItemId { get; set; }
        internal string Category { get; set; }
        internal IEnumerable<string> Messages { get; set; }
    }
    class RobotInformationCenter : IDisposable
    {
        private NotifyIcon desktopNotification;

        private readonly PalPlusDriver driver;
        /// <summary>
        /// Keyed by issue id, so each id appears at most once and later reports replace its
        /// content.
        /// </summary>
        private Dictionary<String, InormationItem> _items = new Dictionary<string, InormationItem>();

        internal bool ShowDesktopInformationCenter
        {
            get;
            set;
        }

        /// <summary>
        /// The icon starts hidden and becomes visible when the first issue is added.
        /// </summary>
        internal RobotInformationCenter(PalPlusDriver driver)
        {
            this.driver = driver;
            desktopNotification = new NotifyIcon();
            desktopNotification.Visible = false;
            desktopNotification.Icon = TerminalImages.RobotInformationCenter;
            desktopNotification.BalloonTipIcon = ToolTipIcon.Warning;
            desktopNotification.Text = ControlsResources.RobotInformationCenter_Title;

            desktopNotification.Click += desktopNotification_Click;
            driver.ConnectDriver += driver_ConnectDriver;
            driver.DisconnectDriver += driver_DisconnectDriver;
        }

        void driver_DisconnectDriver(object sender, EventArgs e)
        {
            Clear();
            if (desktopNotification != null)
            {
                desktopNotification.Visible = false;
            }
        }

        void driver_ConnectDriver(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Validation runs before the list is read. With no entries, a fixed notice is shown.
        /// Otherwise each entry prints as its category, a dashed rule and its messages.
        /// </summary>
        void desktopNotification_Click(object sender, EventArgs e)
        {
            if (!ShowDesktopInformationCenter)
            {
                return;
            }
            if (driver.IsConnected)
            {
                driver.ServiceLocator.GetConfigurationService().ValidateConfiguration(false);
            }

            if (_items.Count == 0)
            {
                MessageBox.Show(ControlsResources.RobotInformationCenter_No_current_issues_reported, ControlsResources.RobotInformationCenter_Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Asterisk);
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach(InormationItem item in _items.Values)
            {
                sb.AppendLine();
                sb.AppendLine(item.Category);
                sb.AppendLine("---------------------------------------------------------------------");
                foreach(string ms in item.Messages)
                {
                    sb.AppendLine(ms);
                }

                sb.AppendLine();
            }
            MessageBox.Show(sb.ToString(), ControlsResources.RobotInformationCenter_Title, MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// A null or empty message is treated as clearing the issue for this id.
        /// </summary>
        public void SetIssue(string id, string category, string message)
        {
            if(!ShowDesktopInformationCenter)
            {
                return;
            }
            if (string.IsNullOrEmpty(message))
            {
                SetIssue(id, category, (IEnumerable<string>)null);
                return;
            }

            SetIssue(id, category, new List<string> { message });
        }

        /// <summary>
        /// Non-empty messages add or update an entry; null or empty messages remove it. The balloon
        /// appears only for a new id, for 4 * 1000 ms = 4 seconds, with the messages joined by line
        /// breaks. Updates swap category and messages without a balloon. The enumerable is stored
        /// as given and enumerated again on each click.
        /// </summary>
        public void SetIssue(string id, string category, IEnumerable<string> messages)
        {
            if (!ShowDesktopInformationCenter)
            {
                return;
            }
            InormationItem currentItem = null;
            if (messages != null && messages.Any())
            {
                if (!_items.TryGetValue(id, out currentItem))
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string msg in messages)
                    {
                        sb.AppendLine(msg);
                    }
                    currentItem = new InormationItem {ItemId = id, Category = category, Messages = messages};
                    _items[id] = currentItem;
                    if (desktopNotification != null)
                    {
                        desktopNotification.Visible = true;
                        desktopNotification.ShowBalloonTip(4 * 1000,
                            category,
                            sb.ToString(),
                            ToolTipIcon.Warning);
                    }
                }
                else
                {
                    currentItem.Messages = messages;
                    currentItem.Category = category;
                }
                
            }
            else
            {
                _items.Remove(id);
            }
            // Visibility follows the entry count after every change; e.g. removing the last id
            // hides the icon.
            desktopNotification.Visible = (_items.Count > 0);
        }

        ~RobotInformationCenter()
        {
            Dispose();
            desktopNotification = null;
        }

        private bool isDisposed;

        #region IDisposable Members

        /// <summary>
        /// The isDisposed flag makes repeated calls, including the one from the finalizer, return
        /// early.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }


            isDisposed = true;

            if (desktopNotification != null)
            {
                desktopNotification.Click -= desktopNotification_Click;

                desktopNotification.Visible = false;
                desktopNotification.Dispose();
            }

        }

        #endregion

        /// <summary>
        /// Removes entries only; the icon's visibility is left to the caller.
        /// </summary>
        internal void Clear()
        {
            _items.Clear();
        }
    }

}
