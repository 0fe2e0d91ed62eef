/*
 * A Windows Forms user control that hosts the WPF scheduler status control in an ElementHost and
 * exposes its connection to a remote scheduler as plain properties and methods. It owns a remote
 * connection data source and forwards Host, Port and protocol settings to it. It hands that source
 * to the hosted control's view model when the form control loads. Connect and Disconnect are
 * passed on to that view model. On disposal it disconnects first, then releases the data source
 * and the hosted control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using Telbezo.Palplus.PalPlusApi.Remote;
using WFESched=Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.WPF;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.Forms
{
    public class SchedulerStatusControl : UserControl
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.WPF.SchedulerStatusControl _control;

        /// <summary>
        /// Starts on net.tcp, and only the TransportProtocol setter replaces it.
        /// </summary>
        private RemoteConnectionDataSource dataSource = new RemoteConnectionDataSource(TransportProtocol.NetTcp);

        public SchedulerStatusControl()
        {
            InitializeComponent();
            Load += HandleLoad;
            this.Disposed += HandleDisposed;
        }

        public void MeasureDesiredSize()
        {
            _control.MeasureDesiredSize();
        }

        public System.Windows.Size DesiredSize
        {
            get
            {
                return _control.DesiredSize;
            }
        }

        /// <summary>
        /// Disconnecting comes before disposing the data source, so the view model can still close
        /// its connection through it.
        /// </summary>
        private void HandleDisposed(object sender, EventArgs e)
        {
            Disconnect();
            if (dataSource!=null)
            {
                dataSource.Dispose();
            }
            if (_control!=null)
            {
                _control.Dispose();
            }
        }

        /// <summary>
        /// The view model receives the data source only here or from the TransportProtocol setter,
        /// so calling Connect before either finds no source and does nothing.
        /// </summary>
        private void HandleLoad(object sender, EventArgs e)
        {
            _control.ViewModel.DataSource = dataSource;
        }
        public string Host
        {
            get
            {
                return dataSource.Host;
            }
            set
            {
                dataSource.Host = value;
            }
        }

        public int Port
        {
            get
            {
                return dataSource.Port;
            }
            set
            {
                dataSource.Port = value;
            }
        }

        public TransportProtocol TransportProtocol
        {
            get
            {
                return dataSource.TransportProtocol;
            }
            set
            {
                // A protocol change builds a new data source with the new protocol, copies host
                // and port over, and gives it to the view model. The request is ignored while
                // connected or when the protocol is unchanged.
                if (!dataSource.IsConnected && dataSource.TransportProtocol!=value)
                {
                    var old = dataSource;
                    dataSource = new RemoteConnectionDataSource(value);
                    dataSource.Host = old.Host;
                    dataSource.Port = old.Port;
                    _control.ViewModel.DataSource = dataSource;
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                if (dataSource==null)
                {
                    return false;
                }
                return dataSource.IsConnected;
            }
        }

        public void Connect()
        {
            _control.ViewModel.Connect();
        }

        public void Disconnect()
        {
            _control.ViewModel.Disconnect();
        }

        /// <summary>
        /// base.Dispose raises the Disposed event, which runs HandleDisposed.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this._control = new Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.WPF.SchedulerStatusControl();
            this.SuspendLayout();
            // 
            // elementHost
            // 
            this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost.Location = new System.Drawing.Point(0, 0);
            this.elementHost.Name = "elementHost";
            this.elementHost.Size = new System.Drawing.Size(1024, 700);
            this.elementHost.TabIndex = 0;
            this.elementHost.Text = "elementHost1";
            this.elementHost.Child = this._control;
            // 
            // SchedulerStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost);
            this.Name = "SchedulerStatusControl";
            this.Size = new System.Drawing.Size(1024, 700);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost;
    }
}
