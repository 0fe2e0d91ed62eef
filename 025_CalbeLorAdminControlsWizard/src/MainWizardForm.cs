/*
 * Hosts the wizard's pages in one window and moves between them. Each page is added once, starts
 * hidden and is listed in _Pages with a step label in the left panel; _Current is the index on
 * display. Next, Previous and Load move with FindShownPage, which skips pages hidden by HidePages.
 * DisplayPage leaves the old page, sets default buttons, shows the new page and then enters it, so
 * the page can override the buttons. RefreshSteps renumbers and recolours the labels after every
 * change to the page set or the current index, and Finish and Cancel close the dialog unless a
 * handler cancels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls.Wizard
{
    /// <summary>
    /// the window of the Wizard: the step list on the left, the header, the current page
    /// and the buttons. Wizard&lt;T&gt; creates it and forwards its properties and events to it;
    /// the pages reach it through IWizardMainForm.
    /// </summary>
    internal class MainWizardForm : Form, IWizardMainForm
    {
        /// <summary>
        /// Finish and Cancel handlers get CancelEventArgs; setting Cancel keeps the dialog open.
        /// </summary>
        public event EventHandler<CancelEventArgs> OnFinishClicked;
        public event EventHandler<CancelEventArgs> OnCancelClicked;
        /// <summary>
        /// Raised after the current page has validated and before the next page shows, even when
        /// there is no later page.
        /// </summary>
        public event EventHandler OnNextClick;
        /// <summary>
        /// Raised before the move, even when no earlier page is shown.
        /// </summary>
        public event EventHandler OnPreviousClick;
        /// <summary>
        /// Carries the current page's help topic; it is not raised before a page is shown.
        /// </summary>
        public event EventHandler<WizardHelpTopicEventArgs> OnWizardHelpRequested;

        /// <summary>
        /// the pages in the order they were added; hidden ones stay in the list.
        /// </summary>
        private List<WizardPageItem> _Pages = new List<WizardPageItem>();

        /// <summary>
        /// index in _Pages of the page on display, -1 before the first one is shown.
        /// </summary>
        private int _Current = -1;

        internal Panel pnlOrientation;
        internal PictureBox pbHeaderImage;
        private Panel pnlHeader;
        private Label lblPageTitle;
        private Panel pnlButtons;
        private Panel pnlPage;
        private Button btnHelp;
        private Button btnViewLog;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnFinish;
        private Button btnCancel;

        #region Colors

        /// <summary>
        /// Defaults; setting any colour property below redraws the steps.
        /// </summary>
        private Color _AroundCircleColor = Color.White;
        private Color _NotYetVisitedColor = Color.Silver;
        private Color _SelectedColor = Color.Orange;
        private Color _VisitedColor = Color.SteelBlue;

        /// <summary>
        /// the background of the step list, around the step circles
        /// </summary>
        public Color AroundCircleColor
        {
            get { return _AroundCircleColor; }
            // The panel colour is set as well, because it shows around and between the step
            // labels.
            set { _AroundCircleColor = value; pnlOrientation.BackColor = value; RefreshSteps(); }
        }

        public Color NotYetVisitedColor
        {
            get { return _NotYetVisitedColor; }
            set { _NotYetVisitedColor = value; RefreshSteps(); }
        }

        public Color SelectedColor
        {
            get { return _SelectedColor; }
            set { _SelectedColor = value; RefreshSteps(); }
        }

        public Color VisitedColor
        {
            get { return _VisitedColor; }
            set { _VisitedColor = value; RefreshSteps(); }
        }

        #endregion

        public MainWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mono's ShowDialog disables every other form of the thread, the pages hosted in this one too (Windows disables
        /// only top-level windows): they are enabled again once the wizard shows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Only forms that are not top-level and whose top-level control is this window are
            // touched, and the query is copied with ToList before Enabled is changed.
            foreach (Form hosted in Application.OpenForms.Cast<Form>().Where(f => !f.TopLevel && f.TopLevelControl == this).ToList())
                hosted.Enabled = true;
            base.OnShown(e);
        }

        #region AddPage

        /// <summary>
        /// hosts a Form page; its caption is the step's description
        /// </summary>
        public void AddPage(WizardInternalPage page)
        {
            // SetMainForm comes first, so the page is linked to this form before it is hosted and
            // listed.
            page.SetMainForm(this);
            UITools.HostFormInControl(page, pnlPage);
            AddItem(page, page.Text);
        }

        /// <summary>
        /// hosts a control page under the given description
        /// </summary>
        public void AddPage(WizardInternalControlPage page, string description)
        {
            page.SetMainForm(this);
            // Fills pnlPage, which every page shares; only the current page is visible.
            page.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(page);
            AddItem(page, description);
        }

        private void AddItem(Control page, string description)
        {
            // Every page starts hidden; DisplayPage shows one at a time.
            page.Visible = false;
            IWizardPage wizardPage = page as IWizardPage;
            if (wizardPage != null)
            {
                // A page implementing IWizardPage can reset the buttons at any time through
                // UpdateButtons; other controls keep what DisplayPage set.
                wizardPage.UpdateButtons += new UpdateButtonsEventHandler(page_UpdateButtons);
            }

            WizardPageItem item = new WizardPageItem();
            item.WizardPage = page;
            item.Label = new WizardLabelStep();
            item.Label.Description = description;
            // The label spans the step panel and stretches with it; RefreshSteps sets its Top.
            item.Label.Width = pnlOrientation.Width;
            item.Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlOrientation.Controls.Add(item.Label);
            // The position in _Pages is the index HidePages, ShowPages and navigation use, with
            // hidden pages counted.
            _Pages.Add(item);
            RefreshSteps();
        }

        #endregion

        #region IWizardMainForm

        public void HidePages(int[] pages)
        {
            foreach (int i in pages)
            {
                // An index outside the list throws. Hiding the page on display does not move away
                // from it; only its step disappears.
                _Pages[i].Visible = false;
            }
            RefreshSteps();
        }

        public void ShowPages(int[] pages)
        {
            foreach (int i in pages)
            {
                _Pages[i].Visible = true;
            }
            RefreshSteps();
        }

        /// <summary>
        /// what the Next button does: the page validates, then the next shown page comes up
        /// </summary>
        public void GoToNextPage()
        {
            // Requires a page on display: with _Current at -1 the indexer throws. A failed
            // PageValidate stops everything, including OnNextClick.
            IWizardPage wizardPage = _Pages[_Current].WizardPage as IWizardPage;
            if ((wizardPage != null) && !wizardPage.PageValidate())
            {
                return;
            }
            if (OnNextClick != null)
            {
                OnNextClick(this, EventArgs.Empty);
            }
            // With pages 0 to 3, page 2 hidden and _Current 1, this gives 3; on the last shown
            // page nothing moves.
            int next = FindShownPage(_Current, 1);
            if (next >= 0)
            {
                DisplayPage(next);
            }
        }

        public void GoToPage(Type pageType)
        {
            // The first page whose exact runtime type matches is shown, hidden or not, without
            // validation or OnNextClick; derived types do not match, and an unknown type does
            // nothing.
            for (int i = 0; i < _Pages.Count; i++)
            {
                if (_Pages[i].WizardPage.GetType() == pageType)
                {
                    DisplayPage(i);
                    return;
                }
            }
        }

        public string ButtonNextText
        {
            get { return btnNext.Text; }
            set { btnNext.Text = value; }
        }

        public string ButtonFinishText
        {
            get { return btnFinish.Text; }
            set { btnFinish.Text = value; }
        }

        /// <summary>
        /// View log starts disabled; pages switch it on and off through this.
        /// </summary>
        public void EnableViewLogButton(bool enable)
        {
            btnViewLog.Enabled = enable;
        }

        #endregion

        #region Page display

        /// <summary>
        /// the nearest shown page from 'from' in the direction 'step' (1 or -1), -1 if none
        /// </summary>
        private int FindShownPage(int from, int step)
        {
            // The search starts next to 'from', so from -1 with step 1 finds the first shown page.
            // With 4 pages, from 3 and step 1 the loop ends at once and the result is -1.
            for (int i = from + step; (i >= 0) && (i < _Pages.Count); i += step)
            {
                if (_Pages[i].Visible)
                {
                    return i;
                }
            }
            return -1;
        }

        private void DisplayPage(int index)
        {
            // Skipped on the first display, when no page is current yet.
            if (_Current >= 0)
            {
                Control old = _Pages[_Current].WizardPage;
                IWizardPage oldPage = old as IWizardPage;
                if (oldPage != null)
                {
                    // The old page is told it is being left before it hides.
                    oldPage.PageLeave();
                }
                old.Visible = false;
            }

            _Current = index;
            Control page = _Pages[index].WizardPage;
            lblPageTitle.Text = _Pages[index].Label.Description;
            // _Current is set before RefreshSteps, so the colours follow the new page.
            RefreshSteps();

            // the buttons a page gets unless it sets its own on PageEnter
            bool hasNext = FindShownPage(index, 1) >= 0;
            // Previous is on if a shown page lies before, Next if one lies after, Finish only on
            // the last shown page, Cancel always. On the second of three shown pages, Previous and
            // Next are on and Finish is off.
            page_UpdateButtons(this, new UpdateButtonsEventArgs(FindShownPage(index, -1) >= 0, hasNext, !hasNext, true));
            page.Visible = true;
            // Brought to front because all pages share pnlPage.
            page.BringToFront();

            IWizardPage wizardPage = page as IWizardPage;
            if (wizardPage != null)
            {
                // Entered last, after the defaults, so the page can override the buttons.
                wizardPage.PageEnter();
            }
        }

        /// <summary>
        /// numbers the shown steps, lays them out one under the other and colours them:
        /// visited before the current one, selected for it, not yet visited after it
        /// </summary>
        private void RefreshSteps()
        {
            int number = 0;
            int top = 0;
            WizardLabelStep last = null;
            for (int i = 0; i < _Pages.Count; i++)
            {
                WizardLabelStep label = _Pages[i].Label;
                // Hidden pages keep their slot in _Pages but take no number and no space.
                label.Visible = _Pages[i].Visible;
                if (!_Pages[i].Visible)
                {
                    continue;
                }
                // Pages A, hidden B and C become step 1 and step 2, with C placed right under A.
                number++;
                label.Top = top;
                top += label.Height;
                label.StepNumber = number.ToString();
                label.BackColor = AroundCircleColor;
                // The colour depends on position in _Pages, not on actual visits: a page after the
                // current one is not-yet-visited even if the user came back from it.
                Color color = (i == _Current) ? SelectedColor : ((i < _Current) ? VisitedColor : NotYetVisitedColor);
                label.CircleColor = color;
                label.InsideCircleColor = color;
                label.TextColor = Color.White;
                label.BoldedText = (i == _Current);
                // There is no connector line above the first shown step, and after the loop the
                // last one loses its lower line.
                label.UpperLine = (last != null);
                label.LowerLine = true;
                last = label;
            }
            if (last != null)
            {
                last.LowerLine = false;
            }
        }

        /// <summary>
        /// Applies the four flags as given, whether they come from DisplayPage's defaults or a
        /// page's UpdateButtons event.
        /// </summary>
        private void page_UpdateButtons(object sender, UpdateButtonsEventArgs args)
        {
            btnPrevious.Enabled = args.PrevButtonEnabled;
            btnNext.Enabled = args.NextButtonEnabled;
            btnFinish.Enabled = args.FinishButtonEnabled;
            btnCancel.Enabled = args.CancelButtonEnabled;
        }

        #endregion

        #region Button handlers

        private void MainWizardForm_Load(object sender, EventArgs e)
        {
            // With no shown page, nothing is displayed and _Current stays -1.
            int first = FindShownPage(-1, 1);
            if (first >= 0)
            {
                DisplayPage(first);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            GoToNextPage();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (OnPreviousClick != null)
            {
                OnPreviousClick(this, EventArgs.Empty);
            }
            int previous = FindShownPage(_Current, -1);
            if (previous >= 0)
            {
                DisplayPage(previous);
            }
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; a handler that sets Cancel keeps it
            // open.
            CancelEventArgs cea = new CancelEventArgs();
            if (OnFinishClicked != null)
            {
                OnFinishClicked(this, cea);
            }
            if (!cea.Cancel)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelEventArgs cea = new CancelEventArgs();
            if (OnCancelClicked != null)
            {
                OnCancelClicked(this, cea);
            }
            if (!cea.Cancel)
            {
                // Closes with Cancel unless a handler sets Cancel.
                DialogResult = DialogResult.Cancel;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            if ((OnWizardHelpRequested != null) && (_Current >= 0))
            {
                Control page = _Pages[_Current].WizardPage;
                // Pages are one of the two kinds AddPage accepts, each carrying its own HelpTopic.
                HelpTopic topic = (page is WizardInternalPage) ? ((WizardInternalPage)page).HelpTopic : ((WizardInternalControlPage)page).HelpTopic;
                OnWizardHelpRequested(this, new WizardHelpTopicEventArgs(topic));
            }
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            // Only Form pages can show a log; on a control page the button does nothing.
            WizardInternalPage page = (_Current >= 0) ? _Pages[_Current].WizardPage as WizardInternalPage : null;
            if (page != null)
            {
                page.OnViewLog();
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Every button is 80 by 25 at y 12 in the bottom panel; 'left' is its x position.
        /// </summary>
        private Button NewButton(string name, string text, int left, EventHandler click)
        {
            Button b = new Button();
            b.Name = name;
            b.Text = text;
            b.Size = new Size(80, 25);
            b.Location = new Point(left, 12);
            b.Click += click;
            pnlButtons.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Builds the layout in code: a page area that fills the form, a 200-wide step panel on the
        /// left, a 60-high header and a 50-high button bar. Previous, Next, Finish and Cancel are
        /// anchored right so they follow a resize, while Help and View log stay on the left.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlPage = new Panel();
            this.pnlPage.Dock = DockStyle.Fill;
            this.pnlPage.Name = "pnlPage";

            this.pnlOrientation = new Panel();
            this.pnlOrientation.Dock = DockStyle.Left;
            this.pnlOrientation.Width = 200;
            this.pnlOrientation.BackColor = _AroundCircleColor;
            this.pnlOrientation.Name = "pnlOrientation";

            this.pnlHeader = new Panel();
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Height = 60;
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Name = "pnlHeader";
            this.pbHeaderImage = new PictureBox();
            this.pbHeaderImage.Dock = DockStyle.Right;
            this.pbHeaderImage.Width = 60;
            this.pbHeaderImage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbHeaderImage.Name = "pbHeaderImage";
            this.lblPageTitle = new Label();
            this.lblPageTitle.Dock = DockStyle.Fill;
            this.lblPageTitle.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.lblPageTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPageTitle.Name = "lblPageTitle";
            this.pnlHeader.Controls.Add(this.lblPageTitle);
            this.pnlHeader.Controls.Add(this.pbHeaderImage);

            this.pnlButtons = new Panel();
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Size = new Size(600, 50);
            this.pnlButtons.Name = "pnlButtons";
            this.btnHelp = NewButton("btnHelp", "Help", 12, new EventHandler(btnHelp_Click));
            this.btnViewLog = NewButton("btnViewLog", "View log", 98, new EventHandler(btnViewLog_Click));
            this.btnViewLog.Enabled = false;
            this.btnPrevious = NewButton("btnPrevious", "< Previous", 250, new EventHandler(btnPrevious_Click));
            this.btnNext = NewButton("btnNext", "Next >", 336, new EventHandler(btnNext_Click));
            this.btnFinish = NewButton("btnFinish", "Finish", 422, new EventHandler(btnFinish_Click));
            this.btnCancel = NewButton("btnCancel", "Cancel", 508, new EventHandler(btnCancel_Click));
            foreach (Control c in this.pnlButtons.Controls)
            {
                if (c != btnHelp && c != btnViewLog)
                {
                    c.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                }
            }

            // Fill first, then the edges, so the docked panels keep their place around the page.
            this.Controls.Add(this.pnlPage);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlOrientation);
            this.Controls.Add(this.pnlButtons);
            this.ClientSize = new Size(600, 420);
            this.MinimumSize = new Size(600, 420);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "MainWizardForm";
            this.Load += new EventHandler(MainWizardForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
