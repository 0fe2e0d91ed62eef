/*
 * Represents one page of the syringe exchange wizard: its text, data and link labels, its previous
 * and next links, and its Next and Previous commands. Navigating assigns the linked page to the
 * owner's CurrentStep, and that setter calls BeginActivatePage. BeginActivatePage runs the page's
 * optional action on a pool thread, marks the page active and reports back through a callback.
 * Both commands are disabled while the owner is busy.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using Telbezo.Palplus.Controls.Base;
using DelegateCommand=System.Waf.Applications.DelegateCommand;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class SyringeExchangeStepViewModel : ViewModelBase
    {
        /// <summary>
        /// The owning wizard: its IsBusy gates both commands, and its CurrentStep setter drives
        /// page activation.
        /// </summary>
        private readonly SyringeExchangeSourceViewModel model;

        /// <summary>
        /// When set, a successful activation sets the owner's HasFinished.
        /// </summary>
        public bool IsFinalStep { get; set; }

        /// <summary>
        /// Returns a handle that is signalled once activation has ended, whether it succeeded or
        /// not. An exception from ActivatePageAction is logged and shown in a Windows Forms message
        /// box; the page is then neither marked active here nor finishing, but the finally block
        /// still signals and calls back.
        /// </summary>
        public WaitHandle BeginActivatePage(Action callback)
        {
            ManualResetEvent syncToken = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(
                a =>
                    {
                        
                            try
                            {
                                if (ActivatePageAction != null)
                                {
                                    try
                                    {
                                        logger.Debug("ActivatePageAction");
                                        ActivatePageAction();
                                    }
                                    catch (Exception e)
                                    {
                                        logger.Debug("ActivatePageAction Error: {0}", e.Message);
                                        MessageBox.Show(e.Message, "Page Activation Error");
                                        return;
                                    }
                                }
                                IsActive = true;
                                if (IsFinalStep)
                                {
                                    model.HasFinished = true;
                                }
                            }
                            finally
                            {
                                // Signalled before the callback runs, so a waiter may resume
                                // before the owner has updated its step flags.
                                syncToken.Set();
                                if (callback != null) callback();
                            }
                    });
            return syncToken;
        }

        /// <summary>
        /// Optional work run on the pool thread before the page becomes active, such as moving the
        /// robot; it is null for pages that only show information.
        /// </summary>
        internal Action ActivatePageAction { get; set; }

        public SyringeExchangeStepViewModel(SyringeExchangeSourceViewModel model)
        {
            IsFinalStep = false;
            IsActive = false;
            this.model = model;
            // Both predicates read the owner's IsBusy, so the owner's RaiseStepsCanExecuteChanged
            // refreshes them when that flag changes.
            NextCommand = new DelegateCommand(GoNextPage, o => CanGoNextPage);
            PreviousCommand = new DelegateCommand(GoPreviousPage, o => CanGoPreviousPage);
        }

        public SyringeExchangeStepViewModel NextPage { get; internal set; }

        public DelegateCommand NextCommand { get; private set; }

        public bool CanGoNextPage
        {
            get
            {
                // NextCommand is assigned in the constructor before this can be evaluated, so the
                // result comes down to not busy and a non-empty NextLinkText. Example: the
                // terminal step has no NextLinkText, so its Next stays disabled.
                if (model.IsBusy) return false;
                var hasNextLink = !string.IsNullOrEmpty(NextLinkText);
                var hasNextPage = NextPage != null;
                var hasNextCommand = NextCommand != null;
                return hasNextLink && (hasNextPage || hasNextCommand);
            }
        }

        private void GoNextPage(object arg2)
        {
            if (model.IsBusy) return;
            model.HasFinished = false;
            // The owner's setter ignores this while busy; otherwise it starts activating NextPage.
            model.CurrentStep = NextPage;
            logger.Debug("Next Page called.");
            // An empty property name signals that every property changed, so bindings reread the
            // plain text and link properties of the current step.
            model.CurrentStep.OnPropertyChanged(string.Empty);
        }

        public bool CanGoPreviousPage
        {
            get
            {
                if (model.IsBusy) return false;
                // Both a label and a linked page are required; Step1 is built without a
                // PreviousLinkText, so it never offers going back.
                return !string.IsNullOrEmpty(PreviousLinkText) && PreviousPage != null;
            }
        }

        private void GoPreviousPage(object arg2)
        {
            if (model.IsBusy) return;
            model.HasFinished = false;
            model.CurrentStep = PreviousPage;
        }

        public SyringeExchangeStepViewModel PreviousPage { get; set; }

        public DelegateCommand PreviousCommand { get; private set; }

        public int StepNo { get; set; }

        public string Text { get; set; }

        public object Data { get; set; }

        public string NextLinkText { get; set; }

        public string PreviousLinkText { get; set; }

        /// <summary>
        /// A public backing field; writing it directly skips the notification that the property
        /// raises.
        /// </summary>
        public bool isActive;
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;
                this.OnPropertyChanged(() => IsActive);
            }
        }

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
