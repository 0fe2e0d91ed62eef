namespace TalsaTo_Create_Supplier_Wizard.My
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase {
        private static bool addedHandler = false;
        private static object addedHandlerLockObject = new object();

        private static global::TalsaTo_Create_Supplier_Wizard.My.MySettings defaultInstance = ((global::TalsaTo_Create_Supplier_Wizard.My.MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new global::TalsaTo_Create_Supplier_Wizard.My.MySettings())));

        #region My.Settings Auto-Save Functionality
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static void AutoSaveSettings(object sender, global::System.EventArgs e)
        {
            if (global::TalsaTo_Create_Supplier_Wizard.My.MyProject.Application.SaveMySettingsOnExit)
            {
                global::TalsaTo_Create_Supplier_Wizard.My.MySettingsProperty.Settings.Save();
            }
        }
        #endregion

        public static global::TalsaTo_Create_Supplier_Wizard.My.MySettings Default
        {
            get
            {
                if (!addedHandler)
                {
                    lock (addedHandlerLockObject)
                    {
                        if (!addedHandler)
                        {
                            global::TalsaTo_Create_Supplier_Wizard.My.MyProject.Application.Shutdown += new global::Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler(AutoSaveSettings);
                            addedHandler = true;
                        }
                    }
                }
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConfigFileNameMain
        {
            get
            {
                return ((string)(this["ConfigFileNameMain"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConfigFileNameDoc
        {
            get
            {
                return ((string)(this["ConfigFileNameDoc"]));
            }
        }

    }
}
