/*
 * Presents an enumeration parameter to the method editor as option names: Value holds the selected
 * name, and only GetValue converts it back to the underlying enum value. SetInitialValue and
 * SetToDefault turn an incoming enum value into its name and record it as the baseline that
 * IsDirty compares against. CheckInputValue and OnSetValue accept only names listed in the
 * parameter description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Controls.Base;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    /// <summary>
    /// <see cref="ParameterViewModelBase"/> subtype for Enumeration parameter 
    /// </summary>
    internal class EnumerationParameterViewModel : ParameterViewModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(EnumerationParameterViewModel).FullName);
        private object paramValue;
        /// <summary>
        /// Stays empty when the description has no default, so the default-value tooltip then shows
        /// an empty value.
        /// </summary>
        private readonly string defaultValue = string.Empty;

        /// <summary>
        /// Construtor fo the <see cref="EnumerationParameterViewModel"/>
        /// </summary>
        /// <param name="parameterDescription">the parameter description</param>
        internal EnumerationParameterViewModel(IParameterDescription parameterDescription)
            : base(parameterDescription)
        {
            if (parameterDescription.HasDefault)
            {
                // The default enum value is looked up by index and stored as its option name,
                // because Value always holds names rather than raw enum values.
                defaultValue = this.parameterDescription.EnumValues.GetEnumOptionName(this.parameterDescription.EnumValues.IndexOf(this.parameterDescription.DefaultValue));
                this.paramValue = defaultValue;
            }
            else
            {
                // With no default, the first name in the description's own order is selected, or
                // null when there are no names; this is not the alphabetical order that EnumValues
                // returns.
                this.paramValue = this.parameterDescription.EnumValues.EnumNames.ToList().FirstOrDefault();
            }
        }

        public IEnumerable<string> EnumValues
        {
            get
            {
                // Names are sorted with the default string comparison for display; OnSetValue also
                // checks membership against this sequence.
                return parameterDescription.EnumValues.EnumNames.OrderBy(p => p);
            }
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
            // Uses reference inequality on object, so the value counts as unchanged only while
            // Value holds the same instance that SetInitialValue stored.
            get { return this.initialValue != paramValue; }
        }

        /// <summary>
        /// Enumerations don't have a unit, so this is always false
        /// </summary>
        public override bool HasUnit
        {
            get
            {
                return false;
            }
        }

        public override void SetInitialValue(object value)
        {
            if (value != null)
            {
                int index;
                try
                {
                    index = this.parameterDescription.EnumValues.IndexOf(value);
                }
                catch (ArgumentException)
                {
                    // When IndexOf rejects the value with ArgumentException, the method returns
                    // early and leaves both Value and the stored initial value as they were.
                    return;
                }

                Value = parameterDescription.EnumValues.GetEnumOptionName(index);
            }
            else
            {
                Value = null;
            }

            // Set after Value, so IsDirty reads false right after this call.
            this.initialValue = Value;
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

        public override object GetValue()
        {
            if (this.paramValue == null)
            {
                // Value is null after SetInitialValue(null), or from construction when the
                // enumeration has no names.
                throw new System.InvalidOperationException("invalid enumeration value");
            }

            if (HasUnit)
            {
                return new Quantity(Convert.ToDouble(parameterDescription.EnumValues.GetValueByOptionName((string)this.paramValue)), this.parameterDescription.Unit);
            }

            // Maps the selected option name back to the enum value defined in the parameter
            // description.
            return parameterDescription.EnumValues.GetValueByOptionName((string)this.paramValue);
        }

        public override bool CheckInputValue()
        {
            if (Value == null)
            {
                return false;
            }

            if (this.parameterDescription.EnumValues.EnumNames.Contains(Value.ToString()))
            {
                return true;
            }

            return false;
        }

        protected override void OnSetValue(DelegateCommand<object> arg1, object setValue)
        {
            // Only strings found among the option names are applied; a non-string becomes null
            // through the cast and is ignored, like an unknown name, without any error.
            if (EnumValues.Contains(setValue as string))
            {
                Value = setValue;
            }
        }
    }
}
