using System;
using System.Windows.Forms;
using System.Drawing;

namespace CalbeLorAdmin.Controls.Wizard
{
    /// <summary>
    /// this is the main class, that is, the only one that the consuming
    /// assembly has to instantiate to get things running.
    /// <br/>
    /// Other parts of the system interact with this object, usually
    /// through methods of the class itself.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class Wizard<T> where T: new()
    {
        /// <summary>
        /// Finish and Cancel handlers can set WizardEventArgs.Cancel, and the flag is copied back
        /// to the form; Next and Previous handlers cannot cancel.
        /// </summary>
        public event EventHandler<WizardEventArgs<T>> OnFinishClick;
        public event EventHandler<WizardEventArgs<T>> OnCancelClick;
        public event EventHandler<WizardEventArgs<T>> OnNextClick;
        public event EventHandler<WizardEventArgs<T>> OnPreviousClick;
        public event EventHandler<WizardHelpTopicEventArgs> OnWizardHelpRequested;


        /// <summary>
        /// this private member variable holds the form that the user
        /// interacts with.
        /// </summary>
        MainWizardForm form;

        /// <summary>
        /// each instance of the Wizard can specify a special kind of T object that gets passed along to
        /// the individual wizard pages.  This notion is useful not only to share state between the pages...
        /// but between the wizard and the instantiating assembly.
        /// </summary>
        private T _Parameters;

        /// <summary>
        /// this public property holds the parameters of the wizard.  It is
        /// read-only; the value is created when the Wizard is constructed.
        /// </summary>
        public T Parameters
        {
            // The same instance is handed to every page and every event, so a change made on one
            // page is seen by all later pages and handlers.
            get { return _Parameters; }
        } // property readonly Parameters

        /// <summary>
        /// gets the color of the background field of the Wizard
        /// </summary>
        public Color BackgroudWizardColor
        {
            // Reads and writes the form's AroundCircleColor.
            get { return form.AroundCircleColor; }
            set { form.AroundCircleColor = value; }
        }


        /// <summary>
        /// this is the width of the panel on the side of the form
        /// used to set up the title of the individual pages.
        /// </summary>
        public int WizardMenuWidth
        {
            get
            {
                // Resizes the side panel that lists the step titles.
                return form.pnlOrientation.Width;
            }
            set
            {
                form.pnlOrientation.Width = value;
            }
        }

        #region WizardFormSize
        public Size WizardFormSize
        {
            get
            {
                return form.Size;
            }
            set
            {
                form.Size = value;
            }
        }
        #endregion

        #region MinimumSize
        public Size WizardFormMinimumSize
        {
            get
            {
                return form.MinimumSize;
            }
            set
            {
                form.MinimumSize = value;
            }
        }
        #endregion

        #region MaximizeBox
        public bool WizardMaximizeBox
        {
            get
            {
                return form.MaximizeBox;
            }
            set
            {
                form.MaximizeBox = value;
            }
        }
        #endregion

        #region ButtonNextText
        public string ButtonNextText
        {
            get
            {
                return form.ButtonNextText;
            }
            set
            {
                form.ButtonNextText = value;
            }
        }
        #endregion

        #region ButtonFinishText
        public string ButtonFinishText
        {
            get
            {
                return form.ButtonFinishText;
            }
            set
            {
                form.ButtonFinishText = value;
            }
        }
        #endregion

        #region ShowDialog
        /// <summary>
        /// displays the wizard as a modal dialog box
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog()
        {
            return form.ShowDialog();
        }
        #endregion

        /// <summary>
        /// displays the wizard as a dialog box with an owner form
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            return form.ShowDialog(owner);
        }

        /// <summary>
        /// indicates whether or not the Wizard is shown in the task bar
        /// </summary>
        public bool ShowInTaskbar
        {
            get
            {
                return form.ShowInTaskbar;
            }
            set
            {
                form.ShowInTaskbar = value;
            }
        }

        /// <summary>
        /// adds a pre-existing Wizard page to the form
        /// </summary>
        /// <param name="page"></param>
        public void AddPage(WizardFormPage<T> page)
        {
            // every Wizard page has a pointer to the object holding the state of the
            // Wizard, so give it to this one as it gets included...
            page.Parameters = this.Parameters;

            // set the common colors for the form
            SetCommonColor(page);

            // Parameters and colour are set before the page reaches the form, so the page already
            // has them when the form hosts it.
            form.AddPage(page);
        }

        /// <summary>
        /// wraps a wizard control object as though it was a Wizard Form Page
        /// </summary>
        /// <param name="page"></param>
        public void AddPage(WizardControlPage<T> page, String Description)
        {
            // Same order as the form page overload: parameters, then colour, then hand it to the
            // form with its menu description.
            page.Parameters = this.Parameters;
            SetCommonColor(page);
            form.AddPage(page, Description);
        }

        #region NotVisitedColor
        public Color NotVisitedColor
        {
            get
            {
                return form.NotYetVisitedColor;
            }
            set
            {
                form.NotYetVisitedColor = value;
            }
        }
        #endregion

        #region CurrentStepColor
        public Color CurrentStepColor
        {
            get
            {
                return form.SelectedColor;
            }
            set
            {
                form.SelectedColor = value;
            }
        }
        #endregion

        #region VisitedStepColor
        public Color VisitedStepColor
        {
            get
            {
                return form.VisitedColor;
            }
            set
            {
                form.VisitedColor = value;
            }
        }
        #endregion

        #region WizardHeaderImage
        /// <summary>
        /// this is the image that shows up in the header section of a wizard page
        /// </summary>
        public Image WizardHeaderImage
        {
            // Write-only; there is no getter.
            set
            {
                form.pbHeaderImage.Image = value;
            }
        }
        #endregion

        #region WizardTitle
        public string WizardTitle
        {
            get
            {
                return form.Text;
            }
            set
            {
                form.Text = value;
            }
        }
        #endregion

        #region WizardIcon
        public Icon WizardIcon
        {
            // Write-only; there is no getter.
            set
            {
                form.Icon = value;
            }
        }
        #endregion
        private void SetCommonColor(Control c)
        {
            // Every added page gets the system control colour, which overrides any BackColor set
            // on the page before AddPage.
            c.BackColor = Color.FromKnownColor(KnownColor.Control);
        }

        public Wizard()
        {
            // The form must exist before the handlers are attached, and before any property of
            // this class is used, because they all forward to it.
            form = new MainWizardForm();

            // T is created once per wizard, which is why T needs a parameterless constructor; it
            // is never replaced afterwards.
            this._Parameters = new T();

            form.OnFinishClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(form_OnFinishClicked);
            form.OnCancelClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(form_OnCancelClicked);
            form.OnNextClick += new EventHandler(form_OnNextClick);
            form.OnPreviousClick += new EventHandler(form_OnPreviousClick);
            form.OnWizardHelpRequested += new EventHandler<WizardHelpTopicEventArgs>(form_OnWizardHelpRequested);
        }

        private void form_OnWizardHelpRequested(object sender, WizardHelpTopicEventArgs e)
        {
            if (OnWizardHelpRequested != null)
            {
                // The form is passed on as sender, unlike the other events, which pass this
                // wizard.
                OnWizardHelpRequested(sender, e);
            }
        }

        private void form_OnPreviousClick(object sender, EventArgs e)
        {
            if (this.OnPreviousClick != null)
            {
                // construct the WizardEventArgs, giving the parameters that we've set in this object...
                WizardEventArgs<T> wea = new WizardEventArgs<T>(this.Parameters);
                
                // now that the parameters are set, get the event...           
                OnPreviousClick(this, wea);
            }

        }

        private void form_OnNextClick(object sender, EventArgs e)
        {
            if (this.OnNextClick != null)
            {
                // construct the WizardEventArgs, giving the parameters that we've set in this object...
                WizardEventArgs<T> wea = new WizardEventArgs<T>(this.Parameters);

                // now that the parameters are set, get the event...
                OnNextClick(this, wea);
            }
        }

        void form_OnCancelClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.OnCancelClick != null)
            {
                // construct the WizardEventArgs, giving the parameters that we've set in this object...
                WizardEventArgs<T> wea = new WizardEventArgs<T>(this.Parameters);

                // now that the parameters are set, get the event...
                OnCancelClick(this, wea);

                // now, if the handler of the event has set Cancel to true,
                // then this means that we need to cancel it...
                e.Cancel = wea.Cancel;
            }
        }

        void form_OnFinishClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.OnFinishClick != null)
            {
                // construct the WizardEventArgs, giving the parameters that we've set in this object...
                WizardEventArgs<T> wea = new WizardEventArgs<T>(this.Parameters);

                // now that the parameters are set, get the event...
                OnFinishClick(this, wea);

                // now, if the handler of the event has set Cancel to true,
                // then this means that we need to cancel it...
                e.Cancel = wea.Cancel;
            }
        }

        public void ShowPages(Int32[] pages)
        {
            form.ShowPages(pages);
        }

        public void ShowPage(Int32 page)
        {
            // Wraps the single index in an array so that one form method handles both the single
            // and the multiple case.
            form.ShowPages(new Int32[] { page });
        }

        public void HidePage(Int32 page)
        {
            form.HidePages(new Int32[] { page });
        }

        public void HidePages(Int32[] pages)
        {
            form.HidePages(pages);
        }
    }
}
