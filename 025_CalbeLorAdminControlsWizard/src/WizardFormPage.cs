namespace CalbeLorAdmin.Controls.Wizard
{
  /// <summary>
  /// T is the shared settings object; pages of one wizard should share one instance so values carry
  /// across pages.
  /// </summary>
  public abstract class WizardFormPage<T> : WizardInternalPage
  {
    /// <summary>
    /// Access to the global variables
    /// </summary>
    public T Parameters { get; set; }

    protected WizardFormPage() : base()
    { }
  }
}
