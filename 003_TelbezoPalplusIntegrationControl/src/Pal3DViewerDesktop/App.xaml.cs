namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    public partial class App : Application
    {
        /// <summary>
        /// Gets or sets the arguments. This is not intended as part of the public API.
        /// </summary>
        /// <value>The arguments.</value>
        [SuppressMessage("Microsoft.Usage", "CA1051:DoNotDeclareVisibleInstanceFields",
            Justification =
                "This field is not intended for external use and therefore declared internal.")]
        internal string[] Arguments;

        /// <summary>
        /// Runs before the window from StartupUri is built, so the window's constructor can read
        /// Arguments.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Kept so the main window's constructor can parse the controller address from the
            // start-up arguments.
            this.Arguments = e.Args;
        }
    }
}
