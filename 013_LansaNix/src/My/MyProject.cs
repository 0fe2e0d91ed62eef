/*
 * Starts the Windows Forms program through the Visual Basic application framework. Main runs the
 * one MyApplication held by MyProject, and the framework calls OnCreateMainForm to get
 * frmRegistration as the main form. The process ends once that form closes, and several copies of
 * the program may run at once.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace LansaNix.My
{
    /// <summary>The VB application object: the program starts here and opens frmRegistration.</summary>
    internal partial class MyApplication : WindowsFormsApplicationBase
    {
        public MyApplication() : base(AuthenticationMode.Windows)
        {
            IsSingleInstance = false;
            EnableVisualStyles = true;
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        [STAThread]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new global::LansaNix.frmRegistration();
        }
    }

    /// <summary>My.Application and My.Computer of the program.</summary>
    internal static class MyProject
    {
        private static MyApplication application;
        private static Computer computer;

        internal static MyApplication Application
        {
            // Built on first access and reused afterwards, so Main and any later caller share one
            // application object.
            get { return application ?? (application = new MyApplication()); }
        }

        internal static Computer Computer
        {
            get { return computer ?? (computer = new Computer()); }
        }
    }
}
