using System;

namespace CalbeLorAdmin.Controls.Wizard
{
  /// <summary>
  /// Operations a page may ask of the wizard window; pages reach it through MainForm once the
  /// wizard has set it.
  /// </summary>
  public interface IWizardMainForm
  {
    /// <summary>
    /// Hide pages (won't be visible from the principal combo)
    /// </summary>
    /// <param name="pages">pages to hide</param>
    void HidePages(int[] pages);

    /// <summary>
    /// Show the pages
    /// </summary>
    /// <param name="pages">pages to show</param>
    void ShowPages(int[] pages);

    /// <summary>
    /// Go to the next page
    /// </summary>
    void GoToNextPage();

    /// <summary>
    /// Go to a particular page
    /// </summary>
    /// <param name="pageType">type of the page (must derive from WizardInternalPage)</param>
    void GoToPage(Type pageType);

    /// <summary>
    /// Text of the "Next" button
    /// </summary>
    string ButtonNextText { get; set; }

    /// <summary>
    /// Text of the "Finish" button
    /// </summary>
    string ButtonFinishText { get; set; }

    /// <summary>
    /// Change the status of the "View log" button
    /// </summary>
    /// <param name="enable">true if the button have to be enabled</param>
    void EnableViewLogButton(bool enable);
  }
}
