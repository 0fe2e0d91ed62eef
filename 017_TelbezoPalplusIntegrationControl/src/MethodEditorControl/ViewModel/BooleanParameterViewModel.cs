using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Controls.Base;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// <see cref="ParameterViewModelBase"/> subtype for Boolean parameter 
    /// </summary>
    internal class BooleanParameterViewModel : ParameterViewModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(BooleanParameterViewModel).FullName);
        private object paramValue;
        private string defaultValue = string.Empty;

        /// <summary>
        /// Construtor fo the <see cref="BooleanParameterViewModel"/>
        /// </summary>
        /// <param name="parameterDescription">the parameter description</param>
        public BooleanParameterViewModel(IParameterDescription parameterDescription) : base(parameterDescription)
        {
            // The default is kept as a string such as "True", matching bool.TrueString and
            // FalseString. A null DefaultValue leaves it empty.
            this.defaultValue = parameterDescription.DefaultValue != null ? parameterDescription.DefaultValue.ToString() : string.Empty;
            // The value holds strings, not bools; GetValue converts back.
            this.paramValue = this.defaultValue;
        }

        public override object Value
        {
            get { return this.paramValue; }
            set
            {
                paramValue = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Boolean parameters don't have a unit, so this is always false
        /// </summary>
        public override bool HasUnit
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// gets the Enum values
        /// </summary>
        public IEnumerable<string> EnumValues
        {
            get
            {
                return new List<string> { bool.FalseString, bool.TrueString };
            }
        }

        /// <summary>
        /// Get the default value of the parameter as string
        /// </summary>
        public override string DefaultValue
        {
            get { return defaultValue; }
        }

        /// <summary>
        /// Verifies if the current value is diferent from the initial value
        /// </summary>
        public override bool IsDirty
        {
            // Reference comparison: "True" from SetInitialValue and "True" set later are the same
            // interned literal, so they compare equal. A value that merely equals it as a string
            // but is a different instance counts as dirty.
            get { return this.initialValue != paramValue; }
        }

        public override void SetInitialValue(object value)
        {
            if (value != null)
            {
                // The cast requires a boxed bool; any other non-null type throws
                // InvalidCastException.
                if ((bool)value)
                {
                    Value = bool.TrueString;
                }
                else
                {
                    Value = bool.FalseString;
                }
            }
            else
            {
                Value = null;
            }

            // The initial value is taken after the setter, so the next IsDirty read returns false.
            this.initialValue = Value;
        }

        public override object GetValue()
        {
            if (this.paramValue == null)
            {
                throw new System.InvalidOperationException("invalid enumeration value");
            }

            // Any string other than exactly "True" maps to false, so an invalid text comes back as
            // false, not as an error.
            if ((string)Value == bool.TrueString)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set the value to default
        /// </summary>
        public override void SetToDefault()
        {
            if (this.parameterDescription.HasDefault)
            {
                this.SetInitialValue(this.parameterDescription.DefaultValue);
            }
        }

        public override bool CheckInputValue()
        {
            if (Value == null)
            {
                return false;
            }

            // Ordinal, case-sensitive match, so "true" in lower case fails validation.
            if (Value.ToString().Equals(bool.TrueString) || Value.ToString().Equals(bool.FalseString))
            {
                return true;
            }

            return false;
        }
    }
}
