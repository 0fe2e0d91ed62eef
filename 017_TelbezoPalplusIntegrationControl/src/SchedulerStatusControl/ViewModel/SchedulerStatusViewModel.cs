/*
 * Connects a scheduler status view to a remote data source and drives the overlapping chart view
 * model as a status monitor module. Setting DataSource fetches a service factory and initializes
 * the chart with it. Connect then runs on a thread-pool thread: it connects the data source and
 * then the chart module, and reports progress through StatusMessage and IsConnected. Disconnect
 * and the tail of a connect attempt share connectionLock and the disconnectRequested flag. Because
 * of that, a disconnect asked for while a connect is still running is carried out once that
 * connect ends.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;
using Telbezo.Palplus.PalPlusApi;
using NLog;
using Telbezo.Palplus.Integration.Controls.OverlappingChart;

namespace Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel
{
    class SchedulerStatusViewModel : ViewModelBase, IDisposable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private IServiceFactory serviceFactory;
        private IControlDataSource dataSource;
        private OverlappingChartViewModel overlappingChartViewModel;
        private readonly object connectionLock = new object();
        /// <summary>
        /// Volatile because it is written on the caller's thread and read on the worker thread that
        /// runs the connect attempt.
        /// </summary>
        private volatile bool disconnectRequested;

        public SchedulerStatusViewModel(Dispatcher dispatcher)
        {
            overlappingChartViewModel = new OverlappingChartViewModel(dispatcher);
        }

        public IControlDataSource DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                // A connected source is never swapped. A null or identical value is also ignored,
                // so the current source stays in place.
                if (dataSource != null && dataSource.IsConnected)
                {
                    return;
                }
                if (dataSource!=value)
                {
                    if (value!=null)
                    {
                        dataSource = value;
                        serviceFactory = dataSource.GetServices();
                        var statusMonitor = overlappingChartViewModel as IStatusMonitorModule;
                        if (statusMonitor!=null)
                        {
                            statusMonitor.Initilaize(serviceFactory);
                        }
                    }
                }                
            }
        }
        /// <summary>
        /// Connect to Remote Scheduler Service
        /// </summary>
        public void Connect()
        {
            // Without a data source there is nothing to connect, and no status message is set.
            if (dataSource == null)
            {
                return;
            }

            // Cleared before queueing, so a Disconnect left over from an earlier attempt does not
            // tear down this one.
            disconnectRequested = false;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception exception = null;

                try
                {
                    StatusMessage = "Connecting";
                    dataSource.Connect();
                    var statusControl = overlappingChartViewModel as IStatusMonitorModule;
                    if (statusControl!=null && statusControl.IsAvailable)
                    {
                        // If the chart module fails, the already connected data source is
                        // disconnected. The original exception is then rethrown to the outer
                        // handlers, so IsConnected is never set to true.
                        try
                        {
                            statusControl.Connect();
                        }
                        catch
                        {
                            try
                            {
                                dataSource.Disconnect();
                            }
                            catch (Exception disconnectException)
                            {
                                logger.ErrorException("Internal error while disconnecting.", disconnectException);
                            }
                            throw;
                        }
                    }                    
                    StatusMessage = "Connected";
                    IsConnected = true;
                }
                catch (CommunicationException communicationException)
                {
                    exception = communicationException;
                }
                catch (PalException palException)
                {
                    exception = palException;
                }
                catch (Exception e)
                {
                    exception = e;

                }
                // A failure at any step is logged and shown as the status text in place of
                // "Connecting".
                if (exception != null)
                {
                    logger.ErrorException("Internal error while connecting status monitor.", exception);
                    StatusMessage = "Unable to connect to endpoint.";
                }

                // Runs after the attempt ends. If Disconnect was called meanwhile it set the flag,
                // and calling it again here closes what this attempt opened. Re-entering
                // connectionLock from inside this lock is allowed, because C# lock is reentrant on
                // the same thread.
                lock (connectionLock)
                {
                    if (disconnectRequested && dataSource != null) Disconnect();
                }
            });

        }
        public string StatusMessage
        {
            get
            {
                return statusMessage;
            }
            // Only this assembly can set it. Change notification fires only when the text differs,
            // and on whichever thread sets it, including the connect worker.
            internal set
            {
                if (statusMessage!=value)
                {
                    statusMessage = value;
                    OnPropertyChanged("StatusMessage");
                }
            }
        }

        private string statusMessage; 

        /// <summary>
        /// Disconnect from RemoteSchedulerService
        /// </summary>
        public void Disconnect()
        {
            // Uses the view model flag; a connect still running on the worker thread disconnects
            // itself when it finishes.
            disconnectRequested = true;
            // Without a completed connection nothing is closed, and only the flag above takes
            // effect.
            lock (connectionLock)
            if (IsConnected)
            {
                Exception exception = null;
                try
                {
                    // The chart module is disconnected before the data source, reversing the
                    // connect order.
                    var statusControl = overlappingChartViewModel as IStatusMonitorModule;
                    if (statusControl != null && statusControl.IsAvailable)
                    {
                        statusControl.Disconnect();
                    }
                    
                    // A data source failure alone still marks the view model disconnected. A Pal
                    // or communication error from the chart module instead skips to the outer
                    // handlers and leaves IsConnected true.
                    try
                    {
                        dataSource.Disconnect();
                    }
                    catch (PalException palException)
                    {
                        exception = palException;
                    }
                    catch (CommunicationException communicationException)
                    {
                        exception = communicationException;
                    }
                    IsConnected = false;
               
                    if (exception != null)
                    {
                        logger.ErrorException("Internal error while disconnecting status monitor.", exception);
                    }
                }
                catch (PalException palException)
                {
                    exception = palException;
                }
                catch (CommunicationException communicationException)
                {
                    exception = communicationException;
                }
                if (exception!=null)
                {
                    logger.ErrorException("Internal error while disconnecting.", exception);
                }
            }
        }
        
        /// <summary>
        /// Gets overlapping chart view Model
        /// </summary>
        public OverlappingChartViewModel OverlappingStatus
        {
            get
            {
                return overlappingChartViewModel;
            }
        }
        /// <summary>
        /// Indicates whether the control is connected to scheduler or not
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _connected;
            }
            set
            {
                if (_connected != value)
                {
                    _connected = value;
                    System.Linq.Expressions.Expression<Func<bool>> expression = () => IsConnected;
                    this.OnPropertyChanged<bool>(expression);
                }
            }
        }
        private bool _connected = false;

        /// <summary>
        /// Does not disconnect, so the hosting form disconnects before disposing. Afterwards
        /// OverlappingStatus returns null and the view model holds no data source.
        /// </summary>
        public void Dispose()
        {
            if (overlappingChartViewModel!=null)
            {
                overlappingChartViewModel.Dispose();
                overlappingChartViewModel = null;
            }
            dataSource = null;
            serviceFactory = null;
        }
    }
}
