/*
 * Connects a status monitor view to a data source and passes that connection on to one robot view
 * model. Setting DataSource gets the source's service factory and initializes the robot model with
 * it, so a source must be set before Connect has any effect. Connect does its work on a background
 * task: it connects the data source, then the robot model, and sets the connected flag only if
 * both steps succeed. Disconnect runs only when that flag is set, and it works in the reverse
 * order, robot model first. Dispose releases the robot model and drops the references.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Windows.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Controls;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel
{
   /// <summary>
   /// The viewer model.
   /// </summary>
   internal class Pal3ViewerModel : ViewModelBase, IDisposable
   {
      #region Static Fields

      private static readonly Logger logger = LogManager.GetCurrentClassLogger();

      #endregion

      #region Fields

      /// <summary>
      /// The service factory.
      /// </summary>
      private IServiceFactory serviceFactory;

      /// <summary>
      /// The dataSource
      /// </summary>
      private IControlDataSource dataSource;

      /// <summary>
      ///  The robot model.
      /// </summary>
      private RobotViewModel robotViewModel;

      /// <summary>
      /// The show all clients.
      /// </summary>
      private bool showAllClients;

      /// <summary>
      ///  The connected flag.
      /// </summary>
      private bool connected;

      #endregion Fields

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="Pal3ViewerModel"/> class.
      /// </summary>
      /// <param name="dispatcher">
      /// The Dispatcher. 
      /// </param>
      public Pal3ViewerModel(Dispatcher dispatcher)
      {
         // The robot model is created here, so Robot is never null before Dispose, and
         // ShowAllClients and Disconnect use it without a null check.
         this.robotViewModel = new RobotViewModel(dispatcher);
      }

      #endregion Constructors

      #region Public Properties

      /// <summary>
      /// Gets or sets the data source.
      /// </summary>
      public IControlDataSource DataSource
      {
         get
         {
            return this.dataSource;
         }

         set
         {
            // While the current source reports IsConnected, any new value is ignored, so the
            // source has to be disconnected before it can be replaced.
            if ((this.dataSource != null) && this.dataSource.IsConnected)
            {
               return;
            }

            // Setting null or the same instance does nothing, so the robot model is not
            // initialized again and Host raises no change.
            if ((this.dataSource != value) && (value != null))
            {
               this.dataSource = value;

               // The factory is fetched once for each accepted source and handed to the robot
               // model before Connect can use it.
               this.serviceFactory = this.dataSource.GetServices();
               IStatusMonitorModule robotModule = this.robotViewModel;
               if (robotModule != null)
               {
                  robotModule.Initilaize(this.serviceFactory);
               }

               // Host is derived from dataSource, so its change is raised here and not in Host.
               this.OnPropertyChanged(() => this.Host);
            }
         }
      }

      /// <summary>
      /// Gets the host.
      /// </summary>
      public string Host
      {
         get
         {
            // Only a RemoteConnectionDataSource has a host. Any other source returns null.
            var remoteConnectionDataSource = this.dataSource as RemoteConnectionDataSource;
            if (remoteConnectionDataSource == null)
            {
               return null;
            }

            return remoteConnectionDataSource.Host;
         }
      }

      /// <summary>
      /// Start the connection.
      /// </summary>
      public void Connect()
      {
         if (this.dataSource == null)
         {
            return;
         }

         // Connect returns before the connection is made. A Disconnect called before this task
         // sets the flag does nothing.
         Task.Factory.StartNew(() =>
         {
            Exception exe = null;
            try
            {
               this.dataSource.Connect();

               // Connect containing ViewModels
               IStatusMonitorModule robotModule = this.robotViewModel;
               // The robot model is connected only after the data source connected without
               // throwing, and only if it is available.
               if ((robotModule != null) && (robotModule.IsAvailable))
               {
                  robotModule.Connect();
               }

               // Any exception from either step skips this line, so the flag stays false and a
               // later Disconnect does nothing.
               this.connected = true;
            }
            catch (CommunicationException ex)
            {
               exe = ex;
            }
            catch (PalException ex)
            {
               exe = ex;
            }
            catch (Exception ex)
            {
               exe = ex;
            }

            // Every failure ends up here. It is logged, and the user sees a status message instead
            // of an exception.
            if (exe != null)
            {
               logger.ErrorException("Internal error while connecting status monitor.", exe);

               // This guards against Dispose having cleared the robot model while the task was
               // still running.
               if (this.robotViewModel != null)
               {
                  this.robotViewModel.StatusMessage = "Unable to connect to endpoint.";
               }
            }
         }).ContinueWith(
            (task) =>
            {
               var result = task.Result;
            });
      }


      /// <summary>
      /// The disconnect.
      /// </summary>
      public void Disconnect()
      {
         if (this.connected)
         {
            Exception exception = null;
            try
            {
               // Disconnect containing ViewModels
               IStatusMonitorModule robotModule = this.robotViewModel;
               if ((robotModule != null) && (robotModule.IsAvailable))
               {
                  robotModule.Disconnect();
               }

               try
               {
                  // If the data source throws, the status stays at "Disconnecting from Robot..."
                  // because the second message is never set.
                  this.Robot.StatusMessage = "Disconnecting from Robot...";
                  this.dataSource.Disconnect();
                  this.Robot.StatusMessage = "Disconnected";

               }
               catch (PalException palEx)
               {
                  exception = palEx;
               }
               catch (CommunicationException comEx)
               {
                  exception = comEx;
               }

               // The flag is cleared even when the data source disconnect threw, so a later call
               // will not try again.
               this.connected = false;
               if (exception != null)
               {
                  logger.ErrorException("Internal error while disconnecting status monitor.", exception);
               }
            }
            catch (PalException palEx)
            {
               // This outer catch is reached by failures in the robot model's Disconnect or in the
               // first status message. The flag then stays true.
               exception = palEx;
            }
            catch (CommunicationException comEx)
            {
               exception = comEx;
            }

            if (exception != null)
            {
               logger.ErrorException("Internal error while disconnecting.", exception);
            }
         }
      }

      /// <summary>
      /// Gets the robot.
      /// </summary>
      public RobotViewModel Robot
      {
         get
         {
            return this.robotViewModel;
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether show all clients.
      /// </summary>
      public bool ShowAllClients
      {
         get
         {
            return this.showAllClients;
         }

         set
         {
            this.showAllClients = value;
            // The value is stored here and also forwarded to the robot model, which keeps its own
            // copy.
            this.Robot.ShowAllClients = value;
         }
      }

      #endregion Public Properties

      #region IDisposable Members

      /// <summary>
      /// The dispose method.
      /// </summary>
      public void Dispose()
      {
         if (this.robotViewModel != null)
         {
            this.robotViewModel.Dispose();
            // After this, Robot returns null, and a new DataSource is stored without initializing
            // any robot model.
            this.robotViewModel = null;
         }

         // This only drops the reference. It does not disconnect the source or reset the connected
         // flag.
         this.dataSource = null;
         this.serviceFactory = null;
      }

      #endregion IDisposable Members
   }
}
