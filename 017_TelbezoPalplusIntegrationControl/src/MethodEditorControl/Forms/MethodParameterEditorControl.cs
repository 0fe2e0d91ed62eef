using System;
using System.ComponentModel;
using System.Windows;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using System.Windows.Forms.Integration;
using WinMedia = System.Windows.Media;
using WinForms = System.Windows.Forms;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms
{

    /// <summary>
    /// This is the same control as MethodEditorControl
    /// but uses individual font and color properties
    /// instead of a method editor theme.
    /// </summary>
    public partial class MethodParameterEditorControl : WinForms.UserControl
    {
        private bool useTabControl;

        /// <summary>
        /// Colours are kept here as well as pushed to the hosted control as brushes, so the getters
        /// return the last Color set.
        /// </summary>
        private WinMedia.Color parameterFontColorEven;
        private WinMedia.Color parameterFontColorOdd;
        private WinMedia.Color groupingFontColor;
        private WinMedia.Color alternationColorEven;
        private WinMedia.Color alternationColorOdd;

        /// <summary>
        /// InputFinished will be raised when the user finished to edit the method
        /// with an dialog result cancel or ok
        /// </summary>
        public event EventHandler<DialogResultEventArgs> InputFinished;

        /// <summary>
        /// Constructor for the MethodParameterEditorControl form.
        /// </summary>
        public MethodParameterEditorControl()
        {
            this.InitializeComponent();

            // The Load handler below makes the editor visible again.
            this.control.Visibility = Visibility.Hidden;

            // useTabControl starts false, so this always replaces the designer-created editor with
            // a MethodEditorTabControl.
            this.UseTabControl = true;

            // The colours must be set after the editor is created. The UseTabControl setter builds
            // a fresh control and does not reapply them.
            this.ParameterFontColorEven = WinMedia.Colors.Black;
            this.ParameterFontColorOdd = WinMedia.Colors.Black;
            this.GroupingFontColor = WinMedia.Colors.Gray;

            this.AlternationColorEven = WinMedia.Color.FromRgb(218, 238, 243);
            this.AlternationColorOdd = WinMedia.Color.FromRgb(183, 222, 232);

            this.Load += (sender, args) =>
                {
                    this.control.Visibility = Visibility.Visible;
                };
        }

        [Browsable(true)]
        public bool UseTabControl
        {
            get
            {
                return useTabControl;
            }
            set
            {
                // Only a real change swaps the control, so assigning the current value keeps the
                // existing editor and its settings.
                if (useTabControl != value)
                {
                    useTabControl = value;

                    if (useTabControl)
                    {
                        // The new control replaces the hosted child. Fonts, colours, Configuration
                        // and OnFinished given to the old control are not carried over, so set
                        // them after this property.
                        control = new MethodEditorTabControl();
                    }
                    else
                    {
                        control = new Integration.Controls.MethodEditorControl.WPF.MethodEditorControl();
                    }

                    this.elementHost1.Child = control;
                }
            }
        }

        /// <summary>
        /// Provides access to the method editor configuration.
        /// This is the main configuration for the method editor
        /// and determines which command will be sent to the driver 
        /// after validating the method input.
        /// </summary>
        [Browsable(false)]
        public MethodEditorConfiguration Configuration
        {
            get { return this.control.Configuration; }
            set {
                // The callback is attached before the configuration is applied, so completion of
                // the newly configured editor reaches InputFinished.
                this.control.OnFinished = this.OnFinished;
                this.control.Configuration = value;
            }
        }

        /// <summary>
        /// Gets or sets the font family name which is used
        /// to display parameter names and values.
        /// The provided font family on the system is only used at runtime.
        /// </summary>
        [Browsable(true)]
        public string ParameterFontFamilyName
        {
            get { return this.control.ParameterFontFamilyName; }
            set { this.control.ParameterFontFamilyName = value; }
        }

        /// <summary>
        /// Gets or sets the font size for parameter names and values.
        /// </summary>
        [Browsable(true)]
        public double ParameterFontSize
        {
            get { return this.control.ParameterFontSize; }
            set { this.control.ParameterFontSize = value; }
        }

        /// <summary>
        /// Provides access to the font color for the even rows.
        /// </summary>
        [Browsable(false)]
        public WinMedia.Color ParameterFontColorEven
        {
            get { return this.parameterFontColorEven; }

            set
            {
                this.parameterFontColorEven = value;
                this.control.ParameterFontBrushEven = new WinMedia.SolidColorBrush(value);
            }
        }

        /// <summary>
        /// Provides access to the font color for the odd rows.
        /// </summary>
        [Browsable(false)]
        public WinMedia.Color ParameterFontColorOdd
        {
            get { return this.parameterFontColorOdd; }
            set
            {
                this.parameterFontColorOdd = value;
                this.control.ParameterFontBrushOdd = new WinMedia.SolidColorBrush(value);
            }
        }


        /// <summary>
        /// Gets or sets the font family name which is used
        /// to display grouping parameter names. 
        /// The provided font family on the system is only used at runtime.
        /// </summary>
        [Browsable(true)]
        public string GroupingFontFamilyName
        {
            get { return this.control.GroupingFontFamilyName; }
            set { this.control.GroupingFontFamilyName = value; }
        }

        /// <summary>
        /// Gets or sets the font size of the grouping parameter names.
        /// </summary>
        [Browsable(true)]
        public double GroupingFontSize
        {
            get { return this.control.GroupingFontSize; }
            set { this.control.GroupingFontSize = value; }
        }

        /// <summary>
        /// Provides access to the font color of all grouping parameter names.
        /// </summary>
        [Browsable(false)]
        public WinMedia.Color GroupingFontColor
        {
            get { return this.groupingFontColor; }

            set
            {
                this.groupingFontColor = value;
                this.control.GroupingFontBrush = new WinMedia.SolidColorBrush(value);
            }
        }

        /// <summary>
        /// Provides access to the alternation color of the even rows.
        /// </summary>
        [Browsable(false)]
        public WinMedia.Color AlternationColorEven
        {
            get { return this.alternationColorEven; }

            set
            {
                this.alternationColorEven = value;
                this.control.AlternationBrushEven = new WinMedia.SolidColorBrush(value);
            }
        }

        /// <summary>
        /// Provides access to the alternation color of the odd rows.
        /// </summary>
        [Browsable(false)]
        public WinMedia.Color AlternationColorOdd
        {
            get { return this.alternationColorOdd; }

            set
            {
                this.alternationColorOdd = value;
                this.control.AlternationBrushOdd = new WinMedia.SolidColorBrush(value);
            }
        }

        /// <summary>
        /// Maps true to OK and false to Cancel. From a non-UI thread the event is posted with
        /// BeginInvoke, so it runs later on the UI thread and the caller does not wait.
        /// </summary>
        private void OnFinished(bool isFinished)
        {
            if (this.InputFinished != null)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((Action)(() =>
                        this.InputFinished(this, new DialogResultEventArgs(isFinished ? WinForms.DialogResult.OK : WinForms.DialogResult.Cancel))));
                }
                else
                {
                    this.InputFinished(this, new DialogResultEventArgs(isFinished ? WinForms.DialogResult.OK : WinForms.DialogResult.Cancel));
                }
            }
        }

        /// <summary>
        /// Will set all values in the provided method editor configuration
        /// to default. This method should be called when the configuration
        /// is updated to override the stored values.
        /// </summary>
        public void SetParameterValuesToDefault()
        {
            this.control.SetToDefault();
        }

        /// <summary>
        /// Hide all parameter where the support options is 
        /// MethodEditorParameterSupportOptions.ReadOnly
        /// </summary>
        public bool HideReadOnlyParameters
        {
            get { return this.control.HideReadOnlyParameters; }
            set { this.control.HideReadOnlyParameters = value; }
        }

        /// <summary>
        /// This will indicates if any parameters where changed from
        /// default values.
        /// </summary>
        public bool IsDirty
        {
            get { return this.control.IsDirty; }
        }

        /// <summary>
        /// This method will validate all parameter input.
        /// </summary>
        public IEnumerable<MethodEditorValidationResult> ValidateParameters()
        {
            return this.control.Validate();
        }

        /// <summary>
        /// This and the following properties pass straight through to the hosted editor. Values
        /// apply only to the control present at the time of the call.
        /// </summary>
        public bool ShowButtons
        {
            get { return this.control.ShowButtons; }
            set { this.control.ShowButtons = value; }
        }

        public double ParameterNameColumnWidth
        {
            get { return this.control.ParameterNameColumnWidth; }
            set { this.control.ParameterNameColumnWidth = value; }
        }

        public double ToolTipMaxWidth
        {
            get { return this.control.ToolTipMaxWidth; }
            set { this.control.ToolTipMaxWidth = value; }
        }

        public double ValueColumnWidth
        {
            get { return this.control.ValueColumnWidth; }
            set { this.control.ValueColumnWidth = value; }
        }

        public double UnitColumnWidth
        {
            get { return this.control.UnitColumnWidth; }
            set { this.control.UnitColumnWidth = value; }
        }

        /// <summary>
        /// Call this before reading DesiredSize, which returns the hosted control's last measured
        /// size.
        /// </summary>
        public void MeasureDesiredSize()
        {
            this.control.MeasureDesiredSize();
        }

        public System.Windows.Size DesiredSize
        {
            get { return this.control.DesiredSize; }
        }
    }
}
