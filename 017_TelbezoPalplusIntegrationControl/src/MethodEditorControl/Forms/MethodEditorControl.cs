using System;
using System.ComponentModel;
using System.Windows;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF;
using System.Reflection;
using PropertyInfo = System.Reflection.PropertyInfo;
using WinForms = System.Windows.Forms;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms
{
    /// <summary>
    /// This is the method editor control.
    /// </summary>

    public partial class MethodEditorControl : WinForms.UserControl
    {
        /// <summary>
        /// Never null after construction, because the setter rejects null.
        /// </summary>
        private MethodEditorTheme methodEditorTheme;
        private bool useTabControl;

        /// <summary>
        /// InputFinished will be raised when the user finished to edit the method
        /// with an dialog result cancel or ok
        /// </summary>
        public event EventHandler<DialogResultEventArgs> InputFinished;

        /// <summary>
        /// Constructor for the MethodEditorControl form.
        /// </summary>
        public MethodEditorControl()
        {
            this.InitializeComponent();

            // The Load handler below makes the editor visible again.
            this.control.Visibility = Visibility.Hidden;

            // The theme must be set before UseTabControl, because switching the control calls
            // UpdateMethodEditorTheme, which reads this field.
            this.MethodEditorTheme = new MethodEditorTheme();
            // useTabControl starts false, so this swaps the designer-created editor for a
            // MethodEditorTabControl and applies the theme to it.
            this.UseTabControl = true;

            this.Load += (sender, args) =>
            {
                this.control.Visibility = Visibility.Visible;
            };
        }

        /// <summary>
        /// Indicates if the method editor is should be displayed using tabs.
        /// The default value for this parameter is true.
        /// </summary>
        [Browsable(true)]
        public bool UseTabControl
        {
            get
            {
                return useTabControl;
            }
            set
            {
                if (useTabControl != value)
                {
                    useTabControl = value;

                    if (useTabControl)
                    {
                        control = new MethodEditorTabControl();
                    }
                    else
                    {
                        control = new Integration.Controls.MethodEditorControl.WPF.MethodEditorControl();
                    }

                    this.elementHost1.Child = control;

                    // Only theme values are reapplied to the new control. Configuration, column
                    // widths, ShowButtons and the other pass-through settings are not copied, so
                    // set them after UseTabControl.
                    this.UpdateMethodEditorTheme();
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
            set
            {
                this.control.OnFinished = this.OnFinished;
                this.control.Configuration = value;
            }
        }

        /// <summary>
        /// Provides a theme for the method editor which changes the colors, font
        /// etc.
        /// </summary>
        [Browsable(false)]
        public MethodEditorTheme MethodEditorTheme
        {
            get
            {
                return this.methodEditorTheme;
            }
            set
            {
                // Null is rejected so that UpdateMethodEditorTheme and the change handler can
                // always dereference the theme.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Unsubscribing stops the old theme's later changes from reaching this control and
                // keeps the old theme from holding a reference to it.
                if (this.methodEditorTheme != null)
                {
                    this.methodEditorTheme.ValueChanged -= this.MethodEditorThemeOnValueChanged;
                }

                this.methodEditorTheme = value;
                this.methodEditorTheme.ValueChanged += this.MethodEditorThemeOnValueChanged;
                this.UpdateMethodEditorTheme();
            }
        }

        /// <summary>
        /// Copies every themed value to the hosted control. Called whenever the theme or the hosted
        /// control is replaced.
        /// </summary>
        private void UpdateMethodEditorTheme()
        {
            this.control.AlternationBrushEven =
                this.methodEditorTheme.AlternationBrushEven;

            this.control.AlternationBrushOdd =
                this.methodEditorTheme.AlternationBrushOdd;

            this.control.ParameterFontFamilyName =
                this.methodEditorTheme.ParameterFontFamilyName;

            this.control.ParameterFontSize =
                this.methodEditorTheme.ParameterFontSize;

            this.control.ParameterFontBrushEven =
                this.methodEditorTheme.ParameterFontBrushEven;

            this.control.ParameterFontBrushOdd =
                this.methodEditorTheme.ParameterFontBrushOdd;

            this.control.GroupingFontFamilyName =
                this.methodEditorTheme.GroupingFontFamilyName;

            this.control.GroupingFontSize =
                this.methodEditorTheme.GroupingFontSize;

            this.control.GroupingFontBrush =
                this.methodEditorTheme.GroupingFontBrush;
        }

        private void MethodEditorThemeOnValueChanged(object sender, MethodEditorThemeChangedValueEventArgs eventArgs)
        {
            // Copies one changed value by matching the property name on the theme and on the
            // hosted control. If either side lacks the property, the change is ignored.
            PropertyInfo propertyInfo = this.methodEditorTheme.GetType().GetProperty(eventArgs.PropertyName);

            if (propertyInfo == null)
            {
                return;
            }

            object value = propertyInfo.GetValue(this.methodEditorTheme, null);

            propertyInfo = this.control.GetType().GetProperty(eventArgs.PropertyName);

            if (propertyInfo == null)
            {
                return;
            }

            // IConvertible values are converted to the target property type, for example an int
            // size into a double property. Brushes and other values are assigned unchanged.
            if (value is IConvertible)
            {
                propertyInfo.SetValue(this.control, Convert.ChangeType(value, propertyInfo.PropertyType), null);
            }
            else
            {
                propertyInfo.SetValue(this.control, value, null);
            }
        }

        /// <summary>
        /// Maps true to OK and false to Cancel. From a non-UI thread the event is posted with
        /// BeginInvoke, so it runs later on the UI thread.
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
        /// This and the following properties pass straight through to the hosted editor. A later
        /// UseTabControl change does not carry them over.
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
        /// Measures the desired size of this method editor control.
        /// The desired size can be retrieved in MethodEditorControl.DesiredSize;
        /// </summary>
        public void MeasureDesiredSize()
        {
            this.control.MeasureDesiredSize();
        }

        /// <summary>
        /// Provides access to the measured desired size.
        /// </summary>
        public System.Windows.Size DesiredSize
        {
            get { return this.control.DesiredSize; }
        }
    }
}
