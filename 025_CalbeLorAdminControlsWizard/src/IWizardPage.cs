using System;

namespace CalbeLorAdmin.Controls.Wizard
{
#if false // a shorter copy of the class in UpdateButtonsEventArgs.cs, which is the one built
  /// <summary>
  /// Contains arguments for the event UpdateButtons
  /// </summary>
  public class UpdateButtonsEventArgs : EventArgs
  {
    #region ReplaceButtons

    /// <summary>
    /// Replace status of the Next buttons
    /// </summary>
    private bool _ReplaceButtons;

    /// <summary>
    /// Carries a single flag to the UpdateButtons handlers about whether the Next button status is
    /// to be replaced.
    /// </summary>
    public bool ReplaceButtons
    {
      get
      {
        return _ReplaceButtons;
      }
      set
      {
        _ReplaceButtons = value;
      }
    }

    #endregion
  }
#endif

  // Event for the UpdateButtons
  public delegate void UpdateButtonsEventHandler(object sender, UpdateButtonsEventArgs args);

  /// <summary>
  /// A WizardPage must implement this interface
  /// </summary>
  public interface IWizardPage
  {
    /// <summary>
    /// Event when the Wizard wants to update the buttons status
    /// </summary>
    event UpdateButtonsEventHandler UpdateButtons;

    /// <summary>
    /// Call the UpdateButtons method
    /// </summary>
    /// <param name="args">Argument's update status</param>
    void OnUpdateButtons(UpdateButtonsEventArgs args);

    #region Methods "page management"

    /// <summary>
    /// Do something when the page is displayed
    /// This method is called by the main wizard form
    /// </summary>
    void PageEnter();

    /// <summary>
    /// Do something when the next button is pressed
    /// This method is called by the main wizard form
    /// </summary>
    /// <returns>
    /// true : process sucedeed : go to the next page
    ///   false : error : stays on the current page
    /// </returns>
    bool PageValidate();

    /// <summary>
    /// Do something when the the page is left
    /// This method is called by the main wizard form
    /// </summary>
    void PageLeave();

    #endregion
  }
}
