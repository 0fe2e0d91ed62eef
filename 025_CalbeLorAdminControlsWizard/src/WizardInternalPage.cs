namespace CalbeLorAdmin.Controls.Wizard
{
  /// <summary>
  /// Base of every wizard page: holds the main form link and help topic, and forwards the view log
  /// press to the overridable hook.
  /// </summary>
  public class WizardInternalPage : BaseForm
  {
    #region Attributes

    /// <summary>
    /// Access to the main form, where the buttons are
    /// </summary>
    protected IWizardMainForm MainForm;

    #endregion

    #region Properties

    /// <summary>
    /// Help access to the topic
    /// </summary>
    public HelpTopic HelpTopic { get; set; }

    #endregion

    #region Constructors

    /// <summary>
    /// Constructeur
    /// </summary>
    internal WizardInternalPage()
    {
      // GetType() gives the runtime type, so each derived page gets a help topic keyed to its own
      // class, not to this base.
      HelpTopic = new HelpTopic(GetType());
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// DO NOT USE THIS METHOD !
    /// Set the main form access
    /// </summary>
    /// <param name="_MainForm">the main form</param>
    internal void SetMainForm(IWizardMainForm _MainForm)
    {
      // Stays null until the wizard calls this, so pages must not touch MainForm in their
      // constructors.
      MainForm = _MainForm;
    }

    #endregion

    #region Virtual methods

    #region View log button management

    /// <summary>
    /// Do something when user presses "View log" button
    /// </summary>
    protected virtual void OnViewLogProtected() { }

    /// <summary>
    /// DO NOT USE THIS METHOD !
    /// Call the WizardPage processing from the wizard class
    /// </summary>
    internal void OnViewLog()
    {
      // Internal entry kept separate from the protected override, so only wizard code can trigger
      // the page's view log handling.
      OnViewLogProtected();
    }

    #endregion

    #endregion
  }
}
