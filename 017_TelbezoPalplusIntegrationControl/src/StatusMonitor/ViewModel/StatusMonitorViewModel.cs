/*
 * Coordinates a robot view model and an overlapping chart view model as status monitor modules
 * over one control data source. Setting DataSource fetches a service factory from the source and
 * initializes both modules with it. Connect then connects the source and the available modules on
 * a thread-pool thread, and Disconnect tears them down in reverse order. The connected and
 * disconnectRequested flags, guarded by connectionLock, let a Disconnect issued while Connect is
 * still running take effect once that Connect finishes. Dispose releases both modules and drops
 * the references.
 */
#region Using Directives

using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel;
using Telbezo.Palplus.Integration.Controls.OverlappingChart;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Linq.Expressions;
using NLog;
using System.Threading;
using System.Windows.Threading;
using Telbezo.Palplus.Base.Exceptions;
using System.ServiceModel;
#endregion

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel
{
    internal class StatusMonitorViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// The logger name is a fixed string, not derived from the type, so log configuration has
        /// to match this literal.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Controls.StatusMonitor.ViewModel.StatusMonitorViewModel");

        private IServiceFactory serviceFactory;
        private IControlDataSource dataSource;
        private RobotViewModel robotViewModel;
        private OverlappingChartViewModel overlappingChartViewModel;
        private bool showAllClients;
        private bool connected;
        /// <summary>
        /// Guards the end of Connect and the body of Disconnect; Monitor locks are reentrant, so
        /// Disconnect can run from inside this lock in Connect's work item.
        /// </summary>
        private readonly object connectionLock = new object();
        /// <summary>
        /// Volatile because it is written on the caller's thread and read on the thread-pool thread
        /// that runs Connect's work item.
        /// </summary>
        private volatile bool disconnectRequested;
        private bool showOverlappingChart = true;

        /// <summary>
        /// Konstruktor von StatusMonitorViewModel.
        /// </summary>
        public StatusMonitorViewModel()
        {
          // Both modules capture the dispatcher of the constructing thread, so constructing this
          // view model on the UI thread hands them that thread's dispatcher.
          robotViewModel = new RobotViewModel(Dispatcher.CurrentDispatcher);
          overlappingChartViewModel = new OverlappingChartViewModel(Dispatcher.CurrentDispatcher);
        }

        public bool ShowOverlappingChart
        {
            get
            {
                return this.showOverlappingChart;
            }
            set
            {
                this.showOverlappingChart = value;
                this.OnPropertyChanged<bool>(() => ShowOverlappingChart);
            }
        }

        public IControlDataSource DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                // Changing the source is refused while the current one is connected; it has to be
                // disconnected first.
                if ((dataSource != null) && (dataSource.IsConnected)) return;
                // Assigning the same instance or null is ignored, so the modules are not
                // initialized again.
                if ((dataSource != value) && (value != null))
                {
                    dataSource = value;
                    serviceFactory = dataSource.GetServices();

                    IStatusMonitorModule robotModule = robotViewModel;
                    // Null only after Dispose, which clears both module fields.
                    if (robotModule != null)
                        robotModule.Initilaize(serviceFactory);
                    IStatusMonitorModule chartModule = overlappingChartViewModel;
                    if (chartModule != null)
                        chartModule.Initilaize(serviceFactory);
                }
            }
        }

        public void Connect()
        {
            if (dataSource == null) return;
            // Cleared before queuing so a Disconnect from an earlier session does not cancel this
            // one; a Disconnect called after this point still does.
            disconnectRequested = false;
            // Returns at once; the outcome shows only in the connected flag, the log and the robot
            // status message.
            ThreadPool.QueueUserWorkItem(o =>
              {
                  Exception unhandledException = null;
                  bool sourceConnected = false;
                  try
                  {
                      dataSource.Connect();
                      sourceConnected = true;
                      IStatusMonitorModule robotModule = robotViewModel;
                      // Modules connect only after the data source, whose services they were
                      // initialized with; unavailable modules are skipped.
                      if ((robotModule != null) && (robotModule.IsAvailable))
                          robotModule.Connect();

                      //Process overlapping Chart
                      if (ShowOverlappingChart)
                      {
                        IStatusMonitorModule chartModule = overlappingChartViewModel;
                        if ((chartModule != null) && (chartModule.IsAvailable))
                          chartModule.Connect();
                      }
                      // Set here once every step succeeds; if a step throws after the data source
                      // connected, it is set below instead.
                      connected = true;
                  }
                  catch (CommunicationException ex)
                  {
                      unhandledException = ex;
                  }
                  catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
                  {
                      unhandledException = ex;
                  }
                  catch (Exception ex)
                  {
                      unhandledException = ex;
                  }
                  // The three catch blocks only record the exception, so every failure ends here:
                  // it is logged and the robot view shows a generic message.
                  if (unhandledException != null)
                  {
                      logger.ErrorException("Internal error while connecting status monitor.", unhandledException);
                      robotViewModel.StatusMessage = "Unable to connect to endpoint.";
                  }
                  lock (connectionLock)
                  {
                      // For example, if the robot module throws after dataSource.Connect
                      // succeeded, sourceConnected is true, so connected is still set and a later
                      // Disconnect can release the source.
                      if (sourceConnected) connected = true;
                      // A Disconnect that ran before connected was set found nothing to do, so it
                      // is repeated here, reentering the lock already held.
                      if (disconnectRequested && dataSource != null) Disconnect();
                  }
              });
        }

        public void Disconnect()
        {
            // Reached once the data source has connected, even if a module failed; a Connect
            // still in progress disconnects itself when it finishes.
            disconnectRequested = true;
            // Without braces, the lock covers the whole following if block.
            lock (connectionLock)
            if (connected)
            {
                Exception unhandledException = null;
                // Modules are disconnected before the data source, the reverse of the order in
                // Connect.
                try
                {
                    IStatusMonitorModule robotModule = robotViewModel;
                    if ((robotModule != null) && (robotModule.IsAvailable))
                        robotModule.Disconnect();
                    IStatusMonitorModule chartModule = overlappingChartViewModel;
                    if ((chartModule != null) && (chartModule.IsAvailable))
                        chartModule.Disconnect();

                    // Errors from the data source alone are caught here, so connected is still
                    // cleared; a module that throws above skips both the source disconnect and the
                    // reset, leaving connected true so a later Disconnect runs the whole sequence
                    // again.
                    try
                    {
                        dataSource.Disconnect();
                    }
                    catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
                    {
                        unhandledException = ex;
                    }
                    catch (CommunicationException ex)
                    {
                        unhandledException = ex;
                    }
                    connected = false;
                    if (unhandledException != null)
                        logger.ErrorException("Internal error while disconnecting status monitor.", unhandledException);
                }
                catch (Telbezo.Palplus.Base.Exceptions.PalException ex)
                {
                    unhandledException = ex;
                }
                catch (CommunicationException ex)
                {
                    unhandledException = ex;
                }
                // Only PalException and CommunicationException are caught in this method; other
                // exceptions propagate to the caller.
                if (unhandledException != null)
                {
                    logger.ErrorException("Internal error while disconnecting.", unhandledException);
                }
            }
        }

        /// <summary>
        /// Liefert das ViewModel des  Robot Rendererers .
        /// </summary>
        public RobotViewModel Robot
        {
            get
            {
                return robotViewModel;
            }
        }
        /// <summary>
        /// Liefert das ViewModel des  Overlapping Status.
        /// </summary>
        public OverlappingChartViewModel OverlappingStatus
        {
            get
            {
                return overlappingChartViewModel;
            }
        }


        /// <summary>
        /// Gets or sets the setting for showing information for all clients.
        /// </summary>
        public bool ShowAllClients
        {
            get
            {
                return showAllClients;
            }
            set
            {
                this.showAllClients = value;
                // Pushed to the robot view model so its display follows the setting.
                Robot.ShowAllClients = value;
            }
        }

        /// <summary>
        /// Releases both modules and clears the references; the data source itself is not disposed,
        /// only its reference is dropped.
        /// </summary>
        public void Dispose()
        {
            if (robotViewModel != null)
            {
                robotViewModel.Dispose();
                robotViewModel = null;
            }
            if (overlappingChartViewModel != null)
            {
                overlappingChartViewModel.Dispose();
                overlappingChartViewModel = null;
            }
            if (dataSource != null)
                dataSource = null;
            if (serviceFactory != null)
                serviceFactory = null;
        }
    }
}
