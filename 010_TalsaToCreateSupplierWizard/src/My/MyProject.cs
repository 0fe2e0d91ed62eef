/*
 * Runs the supplier wizard program on the Visual Basic application framework. Main runs the
 * MyApplication that MyProject creates on first use, and Run calls OnCreateMainForm to build
 * frmSupplierWizard. The program ends once that form closes. MySettingsProperty returns the single
 * shared MySettings.Default instance.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;

namespace TalsaTo_Create_Supplier_Wizard.My
{
    /// <summary>The VB application object: the program starts here and opens the wizard.</summary>
    internal partial class MyApplication : WindowsFormsApplicationBase
    {
        public MyApplication() : base(AuthenticationMode.Windows)
        {
            // More than one copy of the wizard may be running at once.
            IsSingleInstance = false;
            EnableVisualStyles = true;
            SaveMySettingsOnExit = true;
            // The application exits when frmSupplierWizard closes, even if other forms are still
            // open.
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        [STAThread]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new global::TalsaTo_Create_Supplier_Wizard.frmSupplierWizard();
        }
    }

    /// <summary>My.Application of the program.</summary>
    internal static class MyProject
    {
        private static MyApplication application;

        internal static MyApplication Application
        {
            get { return application ?? (application = new MyApplication()); }
        }
    }

    /// <summary>My.Settings.</summary>
    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get { return MySettings.Default; }
        }
    }
}
