// WARNING: Do not modify this file directly, use the Settings Designer instead.
//
namespace TalsaTo_Create_Customer_Wizard.My {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase {
        private static bool addedHandler;

        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.SettingsBase.Synchronized(new MySettings())));

        private static object addedHandlerLockObject = new object();

        public MySettings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static void AutoSaveSettings(object sender, global::System.EventArgs e)
        {
            if (MyProject.Application.SaveMySettingsOnExit)
            {
                MySettingsProperty.Settings.Save();
            }
        }

        public static MySettings Default
        {
            get
            {
                if (!addedHandler)
                {
                    lock (addedHandlerLockObject)
                    {
                        if (!addedHandler)
                        {
                            MyProject.Application.Shutdown += new global::Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler(AutoSaveSettings);
                            addedHandler = true;
                        }
                    }
                }
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GB - Great Britain")]
        public string CountryUKCaption
        {
            get
            {
                return ((string)(this["CountryUKCaption"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("|UK|U.K.|GB|G.B.|United Kingdom|Great Britain|Scotland|Wales|England|Northern Irel" +
            "and|N. Ireland")]
        public string CountryUKVariants
        {
            get
            {
                return ((string)(this["CountryUKVariants"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("US - United States")]
        public string CountryUSCaption
        {
            get
            {
                return ((string)(this["CountryUSCaption"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("US|U.S.|USA|U.S.A.|United States|United States of America|America")]
        public string CountryUSVariants
        {
            get
            {
                return ((string)(this["CountryUSVariants"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConfigFileNameMain
        {
            get
            {
                return ((string)(this["ConfigFileNameMain"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConfigFileNameDoc
        {
            get
            {
                return ((string)(this["ConfigFileNameDoc"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Austria|Belgium|Bulgaria|Cyprus|Czech Republic|Denmark|Estonia|Finland|France|Ger" +
            "many|Greece|Hungary|Irish Republic|Italy|Latvia|Lithuania|Luxembourg|Malta|The " +
            "Netherlands|Netherlands|Poland|Portugal|Romania|Slovakia|Slovenia|Spain|Sweden|I" +
            "reland|republic of Ireland|the republic of Ireland")]
        public string CountryEuroVariants
        {
            get
            {
                return ((string)(this["CountryEuroVariants"]));
            }
            set
            {
                this["CountryEuroVariants"] = value;
            }
        }
    }
}
