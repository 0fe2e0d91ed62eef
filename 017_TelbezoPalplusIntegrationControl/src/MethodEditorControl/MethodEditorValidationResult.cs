using System;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl
{
    /// <summary>
    /// Represents the result of the validation done by lthe method editor.
    /// </summary>
    public class MethodEditorValidationResult
    {
        /// <summary>
        /// Private parameterless constructor, so a result can only be built from a parameter view
        /// model, with its name and group filled in.
        /// </summary>
        private MethodEditorValidationResult()
        {

        }

        /// <summary>
        /// Name of the parameter validated.
        /// </summary>
        public string ParameterName { get; private set; }

        /// <summary>
        /// Name of the group the parameter validated belongs.
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// Input value of the parameter validated.
        /// </summary>
        public object CurrentValue { get; private set; }

        /// <summary>
        /// Constructs a MethodEditorValidationResult representing a validation result based on a parameter view model.
        /// </summary>
        /// <param name="parameterViewModel">The parameter view model related to this validation error</param>
        internal MethodEditorValidationResult(IParameterViewModel parameterViewModel)
        {
            // A non-empty display name is preferred; otherwise the description name is used so the
            // result still names its parameter.
            if (!String.IsNullOrEmpty(parameterViewModel.DisplayName))
            {
                ParameterName = parameterViewModel.DisplayName;
            }
            else
            {
                ParameterName = parameterViewModel.ParameterDescription.Name;
            }

            // GroupLabel goes through MethodGroupItem.Parent, so the view model must already be
            // attached to a group item, or this throws.
            GroupName = parameterViewModel.GroupLabel;

            ParameterViewModel parameter = parameterViewModel as ParameterViewModel;

            // Only ParameterViewModel instances supply a value; for any other IParameterViewModel,
            // CurrentValue stays null.
            if (parameter != null)
            {
                CurrentValue = parameter.Value;
            }
        }
    }
}
