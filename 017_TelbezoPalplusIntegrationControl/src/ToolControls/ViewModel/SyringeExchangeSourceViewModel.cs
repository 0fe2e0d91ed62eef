/*
 * Drives a syringe exchange wizard for the arm that holds the configured tool.
 * SynchronizeFromModel creates an offline or remote data source and reads the arm's tool handling
 * behavior. From that behavior it builds Step1 to Step3 plus a closing terminal step and links
 * them. For Manual and Adapter it also connects on a pool thread, and a second worker waits on a
 * shared reset event before enabling Step1's link. Step activations move the robot to the exchange
 * position, home it and reload tool data. The terminal step homes the robot and raises
 * OnFinalStateDone at most once, and BeginClose activates it before disconnecting. IsBusy and
 * connecting gate every command, and notifications raised from pool threads are marshalled through
 * the captured dispatcher.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.Specialized;
using Telbezo.Palplus.Resources;
using Binding=System.Windows.Data.Binding;
using DelegateCommand=System.Waf.Applications.DelegateCommand;
using PalSystem = Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class SyringeExchangeSourceViewModel : SourceViewModelBase<SyringeExchangeConfiguration>
    {
        #region Fields
        /// <summary>
        /// Created in SynchronizeFromModel, either from the offline configuration or as a remote
        /// connection to the model's host address; it is null until then, so IsConnected reports
        /// false before synchronization.
        /// </summary>
        private IControlDataSource dataSource;
        /// <summary>
        /// Backs IsBusy; while true, the step navigation commands and closing are disabled and
        /// CurrentStep refuses reassignment.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Starts signalled, so a waiter passes at once when no connection is attempted;
        /// StartConnect resets it, and its worker sets it again when the attempt ends, whether it
        /// succeeded or failed.
        /// </summary>
        readonly ManualResetEvent _connectionProcessWaitHandle=new ManualResetEvent(true);

        #endregion Fields

        #region Properies
        public bool IsConnected
        {
            get { return dataSource != null && dataSource.IsConnected; }
        }

        /// <summary>
        /// Needs the data source created by SynchronizeFromModel. The exception for an existing
        /// connection is caught by StartConnect like any other failure and shown in MessageState.
        /// </summary>
        public void Connect()
        {
            if (IsConnected)
                throw new PalInvalidOperationException("Already connected");

            dataSource.Connect();
        }

        /// <summary>
        /// BeginClose calls this after the terminal step's activation, and only when IsConnected is
        /// true.
        /// </summary>
        public void Disconnect()
        {
            dataSource.Disconnect();
        }
        #endregion Properties

        #region Constructor
        public SyringeExchangeSourceViewModel()
        {
            HasFinished = false;
            // The close command is enabled only while neither busy nor connecting, which matches
            // the guard in CloseWizard.
            CloseCommand = new DelegateCommand(CloseWizard, o => CanCloseWizard);
            // Captures the dispatcher of the constructing thread; Invoke later runs property and
            // command notifications raised from pool threads on it.
            dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// Raised by FinalStepCompleted after any homing has finished; the closed flag stops it
        /// from being raised a second time.
        /// </summary>
        public Action OnFinalStateDone { get; set; }
        #endregion

        #region State properties

        /// <summary>
        /// Set to true by a step whose IsFinalStep flag is set when its activation succeeds, and
        /// reset to false whenever the user navigates next or previous.
        /// </summary>
        public bool HasFinished { get; internal set; }

        public bool CanCloseWizard
        {
            get { return !IsBusy && !connecting; }
        }

        /// <summary>
        /// Ignores the request while a step activation or the connection runs, so a click that gets
        /// past the command's can-execute check does not reach the throw in BeginClose.
        /// </summary>
        private void CloseWizard(object arg2)
        {
            if (IsBusy || connecting) return;
            BeginClose(null);
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                // IsBusy is set from pool threads as well as the UI thread, so the command refresh
                // is dispatched through Invoke.
                RaiseStepsCanExecuteChanged(true);
                OnPropertyChanged(() => IsBusy);
            }
        }
        #endregion

        #region Workflow Items

        /// <summary>
        /// Writing this field directly skips activation and change notification; assign through
        /// CurrentStep.
        /// </summary>
        public SyringeExchangeStepViewModel _currentStep;

        public SyringeExchangeStepViewModel CurrentStep
        {
            get { return _currentStep; }
            set
            {
                // A new step is refused while an activation or background job holds IsBusy; the
                // very first assignment passes because no step is current yet. Assigning null
                // stores it without activating anything.
                if (_currentStep != null && IsBusy) return;
                _currentStep = value;
                if (_currentStep != null)
                {
                    // IsBusy stays true until the step's activation callback runs on the pool
                    // thread, so navigation is disabled while, for example, the robot moves.
                    IsBusy = true;
                    _currentStep.BeginActivatePage(
                        () =>
                            {
                                // This also runs when the step's action failed, because
                                // BeginActivatePage calls back from its finally block. The target
                                // step still becomes the only active one among Step1 to Step3, and
                                // the busy flag is cleared.
                                _step1.IsActive = false;
                                _step2.IsActive = false;
                                _step3.IsActive = false;
                                _currentStep.IsActive = true;
                                IsBusy = false;
                                OnPropertyChanged(() => CurrentStep);
                            }
                        );
                }
            }
        }

        public string _status;

        /// <summary>
        /// Written from pool threads by the connection and robot movement code to report progress;
        /// bindings pick it up through the property change.
        /// </summary>
        public string MessageState
        {
            get { return _status; }
            set
            {
                _status = value;
                OnPropertyChanged(() => MessageState);
            }
        }

        /// <summary>
        /// The step fields sit behind notifying properties. Code that changes a step's plain
        /// properties re-raises the step property so bindings reread them.
        /// </summary>
        public SyringeExchangeStepViewModel _step1;

        public SyringeExchangeStepViewModel Step1
        {
            get { return _step1; }
            set
            {
                _step1 = value;
                OnPropertyChanged(() => Step1);
            }
        }

        public SyringeExchangeStepViewModel _step2;

        public SyringeExchangeStepViewModel Step2
        {
            get { return _step2; }
            set
            {
                _step2 = value;
                OnPropertyChanged(() => Step2);
            }
        }

        public SyringeExchangeStepViewModel _step3;

        public SyringeExchangeStepViewModel Step3
        {
            get { return _step3; }
            set
            {
                _step3 = value;
                OnPropertyChanged(() => Step3);
            }
        }

        public DelegateCommand CloseCommand { get; private set; }

        /// <summary>
        /// The fourth, closing step. It is linked as Step3's NextPage, and BeginClose also
        /// activates it directly.
        /// </summary>
        private SyringeExchangeStepViewModel terminalStep;
        #endregion

        /// <summary>
        /// Empty, so nothing from this wizard is written back to the model on save.
        /// </summary>
        protected override void HandleSaveModel(object sender, EventArgs e)
        {

        }

        internal PalSystem.Robot Robot { get; private set; }
        /// <summary>
        /// Chosen in SynchronizeFromModel from the arm that holds the configured tool. It decides
        /// which steps are built and whether FinalStepCompleted homes the robot.
        /// </summary>
        internal ToolHandlingBehavior ToolHandlingForChoosenArm { get; private set; }

        #region Service Callers

        /// <summary>
        /// True from StartConnect until its worker's finally block; together with IsBusy it blocks
        /// closing.
        /// </summary>
        internal bool connecting;

        /// <summary>
        /// SynchronizeFromModel calls this only for the Manual and Adapter behaviors. The connect
        /// runs on a pool thread, so building the steps does not wait for the host.
        /// </summary>
        private void StartConnect()
        {
            connecting = true;
            IsBusy = true;
            // Reset before queueing so the step-linking worker in SynchronizeFromModel cannot pass
            // the handle before this attempt has started.
            _connectionProcessWaitHandle.Reset();
            System.Threading.ThreadPool.QueueUserWorkItem(
                o =>
                    {
                        MessageState = ControlsResources.ToolConfiguration_MessageStateConnecting;
                        try
                        {
                            _connectionProcessWaitHandle.Reset();
                            Connect();
                            MessageState = ControlsResources.ToolConfiguration_MessageStateConnected;
                        }
                        catch (Exception exception)
                        {
                            // The shown text is the resource prefix followed directly by the
                            // exception message. The wizard stays open, and later step actions
                            // only report that they are not connected.
                            MessageState = ControlsResources.ToolConfiguration_MessageStateConnectionFailed + exception.Message;
                        }
                        finally
                        {
                            // Cleared in finally, so the busy state ends and the step-linking
                            // worker is released after both success and failure.
                            connecting = false;
                            IsBusy = false;
                            _connectionProcessWaitHandle.Set();
                        }
                    }
                );
        }

        /// <summary>
        /// Rebuilds the data source, the chosen arm behavior and the whole step chain from Model.
        /// Manual and Adapter also start the background connection and finish by activating Step1;
        /// Automatic finishes by activating Step3.
        /// </summary>
        protected override void SynchronizeFromModel()
        {
            // Offline simulation takes its data source from the offline tool configuration;
            // otherwise a remote source is built from the model's host, port and transport
            // protocol.
            if (Model.IsOfflineSimulation)
            {
                dataSource =
                    ((OfflineControlConfiguration)Model.ToolConfiguration).GetOfflineDataSource();
            }
            else
            {
                dataSource = new RemoteConnectionDataSource(Model.HostAddress.TransportProtocol)
                    {
                        Host = Model.HostAddress.Host,
                        Port = Model.HostAddress.Port
                    };
            }


            Robot = Model.ToolConfiguration.Robot;
            // Defaults to the left arm's behavior and switches to the right arm's only when the
            // right arm carries a tool whose address equals the configured tool. Example: left
            // Manual, right Automatic with the configured tool mounted on the right gives
            // Automatic.
            ToolHandlingForChoosenArm = Robot.ToolHandlingLeft;
            if (Robot.RightArm != null && Robot.RightArm.ToolReference != null && Equals(Robot.RightArm.ToolReference.Address, Model.ToolConfiguration.Tool))
            {
                ToolHandlingForChoosenArm = Robot.ToolHandlingRight;
            }

            // Create the correct steps
            switch (ToolHandlingForChoosenArm)
            {
                // Automatic: Step1 and Step2 are bare steps with no text or links, no connection
                // is started, and the wizard begins at Step3.
                case ToolHandlingBehavior.Automatic:
                    logger.Debug("ToolHandlingBehavior.Automatic");
                    Step1 = new SyringeExchangeStepViewModel(this);
                    Step2 = new SyringeExchangeStepViewModel(this);
                    break;
                // Manual: the user is guided to the exchange position and changes syringe and
                // needle guide, and Step3's activation homes the robot and reloads the tool data.
                case ToolHandlingBehavior.Manual:
                    
                    logger.Debug("ToolHandlingBehavior.Manual");

                    // Step 1: Move to exchange position
                    Step1 = new SyringeExchangeStepViewModel(this)
                    {
                        StepNo = 1,
                        IsActive = false,
                        Text = TerminalResources.InfoText_ChangeToolManually,
                        NextLinkText = ControlsResources.ToolConfiguration_ButtonTextMove,
                        Data = ResourcesWpfMapper.MoveExchangePosition_Large
                    };

                    // Step 2: Change Syringe and Needle Guide Type

                    Step2 = new SyringeExchangeStepViewModel(this)
                    {
                        StepNo = 2,
                        IsActive = false,
                        Text = TerminalResources.InfoText_ChangeToolManuallyBasic,
                        NextLinkText = ControlsResources.ToolConfiguration_ButtonTextNext,
                        PreviousLinkText =
                            ControlsResources.ToolConfiguration_ButtonTextPrevious,
                        Data = ResourcesWpfMapper.ChangeToolRsi_Large,
                        ActivatePageAction = () =>
                            {
                                // The move runs when Step2 is activated, that is after Step1's
                                // Move link is pressed, and Step2 becomes active only after the
                                // move returns.
                                MoveToExchangePosition();
                                return;
                            }
                    };

                    // Step 3: Terminal Step: Homing RSI and tool information
                    Step3 = new SyringeExchangeStepViewModel(this)
                    {
                        StepNo = 3,
                        IsActive = false,
                        Text = ControlsResources.ToolConfiguration_InfoText,
                        NextLinkText = ControlsResources.ToolConfiguration_ButtonTextOk,
                        PreviousLinkText = ControlsResources.ToolConfiguration_ButtonTextPrevious,
                        ActivatePageAction = () =>
                                                 {
                                                     HomeRSIRobotAndReadToolInformation();
                                                     return;
                                                 }
                    };

                    // Perform connection in the background
                    StartConnect();

                    break;
                case ToolHandlingBehavior.Adapter:
                    // Adapter: like Manual, but the second step asks only for the syringe change,
                    // and Step3 gets no activation action, so homing waits for the final step.
                    logger.Debug("ToolHandlingBehavior.Adapter");
                    // Step 1: Move to exchange position
                    Step1 = new SyringeExchangeStepViewModel(this)
                    {
                        StepNo = 1,
                        IsActive = false,
                        Text = TerminalResources.InfoText_ChangeToolManually,
                        NextLinkText = ControlsResources.ToolConfiguration_ButtonTextMove,
                        Data = ResourcesWpfMapper.MoveExchangePosition_Large
                    };
                    // Step 2: Change Syringe Type
                    Step2 = new SyringeExchangeStepViewModel(this)
                    {
                        StepNo = 2,
                        IsActive = false,
                        Text = TerminalResources.InfoText_ChangeToolManuallySimple,
                        NextLinkText = ControlsResources.ToolConfiguration_ButtonTextNext,
                        PreviousLinkText =
                            ControlsResources.ToolConfiguration_ButtonTextPrevious,
                        Data = ResourcesWpfMapper.ChangeSyringeLsi_Large,
                        ActivatePageAction = () =>
                            {
                                MoveToExchangePosition();
                                return;
                            }
                    };
                    // Perform connection in the background
                    StartConnect();
                    break;
            }

            // Terminal Step: Homing RSI and tool information
            if (Step3 == null)
                Step3 = new SyringeExchangeStepViewModel(this)
                {
                    StepNo = 3,
                    IsActive = false,
                    Text = ControlsResources.ToolConfiguration_InfoText,
                    NextLinkText = ControlsResources.ToolConfiguration_ButtonTextOk,
                    PreviousLinkText = ControlsResources.ToolConfiguration_ButtonTextPrevious
                };

            // Terminal Step: Closing wizard
            terminalStep = new SyringeExchangeStepViewModel(this)
            {
                StepNo = 4,
                IsFinalStep = true,
                IsActive = false,
                ActivatePageAction = () =>
                                         {
                                             FinalStepCompleted();
                                             return;
                                         }
            };

            // Bind steps together, take care of special cases
            switch (ToolHandlingForChoosenArm)
            {
                // Automatic starts straight at Step3, whose Next leads to the terminal step; Step1
                // and Step2 stay unlinked.
                case ToolHandlingBehavior.Automatic:
                    // In this case we don't need step 1
                    CurrentStep = Step3;
                    CurrentStep.NextPage = terminalStep;
                    break;
                case ToolHandlingBehavior.Manual:
                case ToolHandlingBehavior.Adapter:
                    // With an empty NextLinkText, CanGoNextPage is false, so Step1's Move button
                    // stays disabled until the connection attempt has ended. Re-raising Step1
                    // makes bindings reread this plain property.
                    Step1.NextLinkText = "";
                    Step1.NextPage = null;
                    OnPropertyChanged(() => Step1);

                    System.Threading.ThreadPool.QueueUserWorkItem(
                        o =>
                        {
                            // Released by StartConnect's finally block after success or failure.
                            // Without a connection the steps are still linked, and their
                            // activation actions then only post the not-connected message.
                            _connectionProcessWaitHandle.WaitOne();

                            // The links are restored on a pool thread, so the raise at the end of
                            // this worker dispatches the command refresh to the dispatcher thread.
                            Step1.NextLinkText =
                                ControlsResources.ToolConfiguration_ButtonTextMove;
                            Step1.NextPage = Step2;
                            OnPropertyChanged(() => Step1);
                            Step2.NextPage = Step3;
                            Step2.PreviousPage = Step1;
                            OnPropertyChanged(() => Step2);
                            Step3.PreviousPage = Step2;
                            Step3.NextPage = terminalStep;
                            OnPropertyChanged(() => Step3);
                            RaiseStepsCanExecuteChanged(true);
                        }
                    );

                    // Raised inline, so the buttons reflect the cleared Step1 link at once.
                    RaiseStepsCanExecuteChanged(false);


                    // RaiseStepsCanExecuteChanged covers only Step1 to Step3 and the close
                    // command, so the terminal step's commands are refreshed here.
                    terminalStep.NextCommand.RaiseCanExecuteChanged();
                    terminalStep.PreviousCommand.RaiseCanExecuteChanged();

                    // Step1 has no activation action, so activating it only marks it active and
                    // clears the busy flag set in the CurrentStep setter.
                    CurrentStep = Step1;
                    break;
                default:
                    // Any other behavior value ends here, after Step3 and the terminal step have
                    // been built.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Runs as Manual Step3's activation on a pool thread. It homes the robot, then replaces
        /// Robot with one reloaded through the live machine data service for the arm that holds the
        /// configured tool.
        /// </summary>
        private void HomeRSIRobotAndReadToolInformation()
        {
            if (!IsConnected)
            {
                MessageState = ControlsResources.ToolConfiguration_MessageStateNotConnected;
                return;
            }

            HomeRobot();

            var dataService = dataSource.GetServices().GetService<IMachineDataService>();
            PalSystem.RobotArm arm =
                Robot.GetArmFromControllerOrMountedTool(Model.ToolConfiguration.ToolData.ObjectId);
            Invoke(
                () =>
                {
                    // Runs on the dispatcher thread; later arm lookups in HomeRobot and
                    // MoveToExchangePosition use the reloaded Robot.
                    Robot = Model.ToolConfiguration.ReloadWithGivenDatasource(arm, dataService);
                }
                );
        }

        /// <summary>
        /// With dispatch set to true the raise is marshalled through Invoke, which callers on pool
        /// threads need, such as the IsBusy setter and the step-linking worker; false runs it on
        /// the caller's thread. Steps that are still null are skipped.
        /// </summary>
        internal void RaiseStepsCanExecuteChanged(bool dispatch)
        {
            Action raise = () =>
            {
                if (Step1 != null)
                {
                    Step1.NextCommand.RaiseCanExecuteChanged();
                    Step1.PreviousCommand.RaiseCanExecuteChanged();
                }
                if (Step2 != null)
                {
                    Step2.NextCommand.RaiseCanExecuteChanged();
                    Step2.PreviousCommand.RaiseCanExecuteChanged();
                }
                if (Step3 != null)
                {
                    Step3.NextCommand.RaiseCanExecuteChanged();
                    Step3.PreviousCommand.RaiseCanExecuteChanged();
                }
                CloseCommand.RaiseCanExecuteChanged();
            };
            if (!dispatch)
                raise();
            else Invoke(raise);
        }

        internal void Invoke(Action raise)
        {
            // Runs inline when no dispatcher was captured or the caller already owns it; otherwise
            // the calling thread blocks until the dispatcher has executed the action at Normal
            // priority.
            if (dispatcher != null && !dispatcher.CheckAccess())
                dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, raise);
            else
                raise();
        }

        /// <summary>
        /// Used by Manual Step3's activation and by FinalStepCompleted. Exceptions from the
        /// activities propagate to the step activation, which shows them in a message box.
        /// </summary>
        private void HomeRobot()
        {
            if (!IsConnected)
            {
                MessageState = ControlsResources.ToolConfiguration_MessageStateNotConnected;
                return;
            }

            try
            {
                ActivityExecutorHelper executor = new ActivityExecutorHelper(dataSource.GetServices());
                PalSystem.RobotArm arm = Robot.GetArmFromControllerOrMountedTool(Model.ToolConfiguration.ToolData.ObjectId);
                var homeAxisUtility = executor.Create<HomeAxisUtility>();
                // Targets the first child of the arm whose description name starts with DriveW, or
                // null when the arm has none.
                homeAxisUtility.MachineObject.Value = arm.Arm.Children.FirstOrDefault(c => c.DescriptionName.StartsWith("DriveW"));

                var robotUtility = executor.Create<MoveToHomeUtility>();
                robotUtility.MachineObject.Value = arm.Arm.GetReference();

                // Both activities run in one session for the arm's orientation. Each
                // BeginExecuteActivity is ended at once, so they run one after the other and this
                // method blocks until both have completed.
                using (IActivitySession session = executor.BeginSession(arm.Orientation, "Syringe Exchange Wizard"))
                {
                    // The axis is homed only after MoveToExchangePosition succeeded, and the flag
                    // is then cleared. Example in Manual: Step2 moves to the exchange position,
                    // Step3 homes the axis and moves home, and the final step then only moves
                    // home.
                    if (isOnExchangePosition)
                    {
                        MessageState = ControlsResources.ToolConfiguration_MessageStateHomingAxis;
                        session.EndExecuteActivity(session.BeginExecuteActivity(homeAxisUtility, null));
                        isOnExchangePosition = false;
                    }

                    MessageState = ControlsResources.ToolConfiguration_MessageStateMovingHome;
                    session.EndExecuteActivity(session.BeginExecuteActivity(robotUtility, null));
                }

                // Do a plausibility check after movement
                var machineExecutionService = dataSource.GetServices().GetService<IMachineExecutionService>();
                machineExecutionService.ExecutePlausibilityChecks();
            }
            finally
            {
                // Runs even when an activity throws, so the homed message replaces the earlier
                // progress text while the exception still propagates.
                MessageState = ControlsResources.ToolConfiguration_MessageStateHomedRobot;
            }
        }

        /// <summary>
        /// Activation action of Step2 for Manual and Adapter; it blocks until the eject-position
        /// move has been executed.
        /// </summary>
        private void MoveToExchangePosition()
        {
            if (!IsConnected)
            {
                MessageState = ControlsResources.ToolConfiguration_MessageStateNotConnected;
                return;
            }

            ActivityExecutorHelper executor = new ActivityExecutorHelper(dataSource.GetServices());
            PalSystem.RobotArm arm = Robot.GetArmFromControllerOrMountedTool(Model.ToolConfiguration.ToolData.ObjectId);
            var robotUtility = executor.Create<MoveToEjectPositionUtility>();
            robotUtility.MachineObject.Value = arm.Arm.GetReference();

            try
            {
                MessageState = ControlsResources.ToolConfiguration_MessageStateMovingExchangePosition;
                executor.ExecuteActivity(robotUtility, arm.Orientation, "Syringe Exchange Wizard");
            }
            finally
            {
                // MessageState is cleared whether the move succeeded or threw.
                MessageState = "";
            }
            // Reached only when the move did not throw; it tells HomeRobot to home the axis before
            // moving home.
            isOnExchangePosition = true;

        }

        /// <summary>
        /// Activation action of the terminal step, run on a pool thread. If HomeRobot throws, the
        /// exception leaves this method before OnFinalStateDone is raised, and closed stays false.
        /// </summary>
        private void FinalStepCompleted()
        {
            // Set first, so a close request that arrives during homing returns immediately in
            // BeginClose.
            IsClosing = true;
            switch (ToolHandlingForChoosenArm)
            {
                case ToolHandlingBehavior.Manual:
                case ToolHandlingBehavior.Adapter:
                    // Home robot
                    HomeRobot();
                    break;
                case ToolHandlingBehavior.Automatic:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (!closed && OnFinalStateDone != null)
            {
                closed = true;
                OnFinalStateDone();
            }
        }

        public bool IsClosing { get; set; }

        /// <summary>
        /// Returns silently once closing has started and throws when busy. Otherwise it activates
        /// the terminal step with IsFinalStep cleared, so HasFinished is not set, then runs
        /// closedAction and disconnects. When the final step has already completed, nothing is
        /// activated.
        /// </summary>
        internal void BeginClose(Action closedAction)
        {
            
            if (IsClosing) return;
            if (IsBusy)
            {
                throw new System.InvalidOperationException("The Wizard is busy and cannot be closed!");
            }

            IsClosing = true;
            IsBusy = true;

            Action internalDone;
            if (!closed)
            {
                internalDone = () =>
                    {
                        // Runs after the terminal step's activation, which for Manual and Adapter
                        // homes the robot and raises OnFinalStateDone; this callback runs even if
                        // that activation failed.
                        if (closedAction != null) closedAction();

                        if (IsConnected) Disconnect(); 

                        IsBusy = false;
                    };

                terminalStep.IsFinalStep = false;
                terminalStep.BeginActivatePage(internalDone);
            }
        }
        #endregion Service Callers

        /// <summary>
        /// Captured in the constructor; Invoke marshals to it.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcher;

        #region Workflow

        /// <summary>
        /// The step view models expose plain properties without change notification, so re-raising
        /// the step properties makes bindings reread their texts and links.
        /// </summary>
        internal void NotifyPagesChanges()
        {
            OnPropertyChanged(() => Step1);
            OnPropertyChanged(() => Step2);
            OnPropertyChanged(() => Step3);
        }

        /// <summary>
        /// Set after a successful move to the eject position and cleared when HomeRobot homes the
        /// axis.
        /// </summary>
        bool isOnExchangePosition;
        /// <summary>
        /// Set by FinalStepCompleted once OnFinalStateDone has been raised. It prevents a second
        /// raise and makes BeginClose skip the terminal activation.
        /// </summary>
        private bool closed;
        #endregion

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
