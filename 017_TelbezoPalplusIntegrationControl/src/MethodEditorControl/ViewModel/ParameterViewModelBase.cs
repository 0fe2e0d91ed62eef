using System;
using System.ComponentModel;
using System.Windows.Input;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Resources;
using NLog;
using System.Text;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// View Model for a single Parameter of the MethodGroupControl.
    /// </summary>
    public abstract class ParameterViewModelBase : ViewModelBase, IDataErrorInfo, IParameterViewModel
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ParameterViewModelBase).FullName);
        private string displayName = string.Empty;
        protected IParameterDescription parameterDescription;
        private readonly DelegateCommand<object> setValueCommand;
        protected object initialValue;

        #region Events
        public event EventHandler RequestParameterValidation;

        #endregion

        #region Ctor

        internal ParameterViewModelBase(IParameterDescription parameterDescription)
        {
            // Every member below reads the description without a null check, so it is required
            // here.
            if (parameterDescription == null) throw new ArgumentNullException("parameterDescription");
            this.parameterDescription = parameterDescription;
            // The command runs OnSetValue only when CanSetValue allows it; by default that means
            // any non-null argument.
            this.setValueCommand = new DelegateCommand<object>(OnSetValue, CanSetValue);
            // The display name starts as the description's own display name and can be overwritten
            // later through the setter.
            this.DisplayName = this.parameterDescription.DisplayName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the default value of the parameter as string
        /// </summary>
        public abstract string DefaultValue { get; }

        /// <summary>
        /// Value of the parameter
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// Gets the parameter description
        /// </summary>
        public IParameterDescription ParameterDescription
        {
            get { return parameterDescription; }
        }

        /// <summary>
        /// Whether the value can be set directly
        /// </summary>
        protected virtual bool CanSetValue(object setValue)
        {
            if (setValue == null)
            {
                return false;
            }

            return true;
        }

        protected virtual void OnSetValue(DelegateCommand<object> arg1, object setValue)
        {
            Value = setValue;
        }

        public ICommand SetValueCommand
        {
            get { return setValueCommand; }
        }

        /// <summary>
        /// Minimum value of the parameter as string, used for numeric range
        /// </summary>
        public virtual string MinValue
        {
            get
            {
                // Without bounds the range strings are empty, which the tooltip turns into blank
                // min and max values.
                if (parameterDescription.HasBounds)
                {
                    if (ParameterDescription.HasUnit)
                    {
                        return Convert.ToString(Unit.ConvertFromSI(Convert.ToDouble(parameterDescription.MinValue)));
                    }
                    return Convert.ToString(parameterDescription.MinValue);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Maximum value of the parameter as string, used for numeric range
        /// </summary>
        public virtual string MaxValue
        {
            get
            {
                if (parameterDescription.HasBounds)
                {
                    if (ParameterDescription.HasUnit)
                    {
                        return Convert.ToString(Unit.ConvertFromSI(Convert.ToDouble(parameterDescription.MaxValue)));
                    }
                    return Convert.ToString(parameterDescription.MaxValue);
                }
                return string.Empty;
            }
        }

        public string DisplayName
        {
            get { return this.displayName; }
            set
            {
                this.displayName = value;
                this.OnPropertyChanged("DisplayName");
            }
        }

        public string Name
        {
            get
            {
                // Name returns the group label, not the parameter name.
                return GroupLabel;
            }
        }

        public MethodGroupItemViewModel MethodGroupItem { get; set; }

        public string GroupLabel
        {
            // All group properties depend on MethodGroupItem and its Parent being set after
            // construction; before that they throw NullReferenceException.
            get { return MethodGroupItem.Parent.GroupName; }
        }

        public int GroupIndex
        {
            get { return MethodGroupItem.Parent.GroupIndex; }
        }

        public int ParameterGroupIndex
        {
            get { return MethodGroupItem.ItemIndex; }
        }

        /// <summary>
        ///     Unit from ParameterDescription
        /// </summary>
        public Unit Unit
        {
            get { return ParameterDescription.Unit; }
        }

        /// <summary>
        /// Does the given parameter have a unit?
        /// </summary>
        public virtual bool HasUnit
        {
            get { return parameterDescription.HasUnit; }
        }

        /// <summary>
        /// Flag if a ToolTip should be displayed
        /// </summary>
        public bool IsToolTipHidden
        {
            // The tooltip is hidden only when there is no text, no default and no bounds; any one
            // of them shows it.
            get { return IsParameterToolTipHidden && IsDefaultHidden && IsBoundsHidden; }
        }

        /// <summary>
        /// Flag if the Parameter has a tool tip
        /// </summary>
        public bool IsParameterToolTipHidden
        {
            get { return String.IsNullOrEmpty(ParameterToolTip); }
        }

        public string ParameterToolTip { get; set; }

        /// <summary>
        /// Flag if the default value should be show
        /// </summary>
        public bool IsDefaultHidden
        {
            get { return !parameterDescription.HasDefault; }
        }

        /// <summary>
        /// Tooltip string for Default Value
        /// </summary>
        public string ParameterDefaultValue
        {
            get
            {
                return
                    string.Format(ControlsResources.MethodEditor_ToolTip_DefaultValue, DefaultValue, Unit);
            }
        }

        /// <summary>
        /// Flag if the Ranges should be show
        /// </summary>
        public bool IsBoundsHidden
        {
            get { return !parameterDescription.HasBounds; }
        }

        /// <summary>
        /// Tooltip string for Ranges
        /// </summary>
        public string ParameterRange
        {
            get
            {
                var sb = new StringBuilder();
                sb.AppendFormat(ControlsResources.MethodEditor_ToolTip_MinValue, MinValue, Unit);
                sb.AppendLine();
                sb.AppendFormat(ControlsResources.MethodEditor_ToolTip_MaxValue, MaxValue, Unit);
                return sb.ToString();
            }
        }

        /// <summary>
		/// Property to indicate if the parameter is read-only
		/// </summary>
		public bool IsReadOnly
		{
			get { return MethodGroupItem.IsReadOnly; }
		}

        /// <summary>
        /// Property to indicate if the parameter is enabled
        /// </summary>
        public bool IsEnabled
        {
            get { return !IsReadOnly; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to indicate if input value is dirty
        /// </summary>
        /// <returns>true, if input value is dirty, else false</returns>
        public abstract bool IsDirty { get; }

        /// <summary>
        /// stores the initial value
        /// </summary>
        /// <param name="value">value to store</param>
        public abstract void SetInitialValue(object value);

        /// <summary>
        /// Gets the value of the parameter
        /// </summary>
        /// <returns>the value of the parameter</returns>
        public abstract object GetValue();

        /// <summary>
        /// Set the value to default
        /// </summary>
        public abstract void SetToDefault();

        /// <summary>
        /// Called, when the value is changed to let the derived class update its representation of the value
        /// </summary>
        public void EvaluateValue()
        {
            OnPropertyChanged("Value");
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Inherited from IDataErrorInfo
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Value":
                        // While the group is collapsed, validation is skipped and the error
                        // cleared, so hidden parameters never show errors.
                        if (!MethodGroupItem.Parent.IsExpanded || CheckInputValue())
                        {
                            Error = string.Empty;
                        }
                        else
                        {
                            Error = "Value Out of Range";
                        }

                        break;
                }
                // For any column the validation request is raised asynchronously with BeginInvoke,
                // so handlers run on a thread-pool thread, not the UI thread.
                if (RequestParameterValidation != null)
                {
                    RequestParameterValidation.BeginInvoke(this, System.EventArgs.Empty, null, null);
                }

                return Error;
            }
        }

        /// <summary>
        /// Inherited from IDataErrorInfo
        /// </summary>
        public string Error { get; private set; }

        public abstract bool CheckInputValue();
        #endregion
    }
}
