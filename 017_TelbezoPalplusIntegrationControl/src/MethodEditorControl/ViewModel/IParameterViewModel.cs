using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
   using System;

   /// <summary>
   /// A view model wrapping an IParameterDescription.
   /// </summary>
   public interface IParameterViewModel
   {
      /// <summary>
      /// Request to validate the parameter
      /// </summary>
      event EventHandler RequestParameterValidation;

      /// <summary>
      /// Parameter description.
      /// </summary>
      IParameterDescription ParameterDescription { get; }

      /// <summary>
      /// User friendly name of the parameter.
      /// </summary>
      string DisplayName { get; set; }

      /// <summary>
      /// User friendly information about the parameter.
      /// </summary>
      string ParameterToolTip { get; set; }

      /// <summary>
      /// Informs if the wrapped parameter description is a read only or fixed one.
      /// </summary>
      bool IsReadOnly { get; }

      /// <summary>
      /// Informs if user friendly information about the parameter is available or not.
      /// </summary>
      bool IsToolTipHidden { get; }

      /// <summary>
      /// Informs if the default value is available or not.
      /// </summary>
      bool IsDefaultHidden { get; }

      /// <summary>
      /// Informs if Minimum and Maximum values are available or not.
      /// </summary>
      bool IsBoundsHidden { get; }

      /// <summary>
      /// Sets metadata for this method parameter wrapper.
      /// </summary>
      MethodGroupItemViewModel MethodGroupItem { get; set; }

      /// <summary>
      /// Enables to define a color group if the GroupLabel is set.
      /// </summary>
      int ParameterGroupIndex { get; }

      /// <summary>
      /// Element for grouping and ordering of the user interface.
      /// </summary>
      string GroupLabel { get; }

      /// <summary>
      /// Returns true if the value has changed.
      /// </summary>
      bool IsDirty { get; }

      /// <summary>
      /// Sets the initial value of the parameter.
      /// </summary>
      /// <param name="initialValue">Initial value</param>
      void SetInitialValue(object initialValue);
      /// <summary>
      /// Reads back the value of the controlling element.
      /// </summary>
      void EvaluateValue();
      /// <summary>
      /// Sets the defaul value of the parameter.
      /// </summary>
      void SetToDefault();
      /// <summary>
      /// Retrieves the current value of the parameter.
      /// </summary>
      /// <returns>The current value of the parameter.  Null if there's a problem.</returns>
      object GetValue();
      /// <summary>
      /// Checks if the input value is within limits.
      /// </summary>
      /// <returns>True if it is good.</returns>
      bool CheckInputValue();
   }
}
