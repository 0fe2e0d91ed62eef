/*
 * Exposes a read-only set of integer length limits loaded through the .NET application settings
 * system. There is one shared instance, reached as MySettings.Default or through
 * MySettingsProperty.Settings. Each property reads its value by string key from the base indexer
 * and casts it to int. When configuration supplies no value, the default declared in the
 * property's DefaultSettingValue attribute is used.
 */
namespace My
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        
        /// <summary>
        /// Built once, when the type is first used. Synchronized marks this single instance for
        /// synchronized access, so concurrent callers of Default share it and their settings reads
        /// are serialized.
        /// </summary>
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        
        /// <summary>
        /// Returns the same shared instance on every call. Code that reads a limit should go
        /// through here or through MySettingsProperty.Settings, not construct its own MySettings.
        /// </summary>
        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped, so the property has no setter. Its value comes from the application
        /// section of the configuration file, or from the attribute's "60" when that section has no
        /// entry.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int LenCustomerName
        {
            get
            {
                // The key string must match the configured setting name exactly. The int cast
                // assumes the stored value is an integer; any other type would throw
                // InvalidCastException here.
                return ((int)(this["LenCustomerName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int LenSupplierName
        {
            get
            {
                return ((int)(this["LenSupplierName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int LenSOPOrderNumber
        {
            get
            {
                return ((int)(this["LenSOPOrderNumber"]));
            }
        }
        
        /// <summary>
        /// The pick list and despatch note limits default to 160, larger than the name limits of 60
        /// and the code limits of 20 or 30.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        public int LenSOPOrderPickList
        {
            get
            {
                return ((int)(this["LenSOPOrderPickList"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        public int LenSOPOrderDespatchNote
        {
            get
            {
                return ((int)(this["LenSOPOrderDespatchNote"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int LenStockItemCode
        {
            get
            {
                return ((int)(this["LenStockItemCode"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int LenStockItemName
        {
            get
            {
                return ((int)(this["LenStockItemName"]));
            }
        }
        
        /// <summary>
        /// The account and short name limits default to 8, the smallest of the configured lengths.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int LenCustomerAccount
        {
            get
            {
                return ((int)(this["LenCustomerAccount"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int LenCustomerShortName
        {
            get
            {
                return ((int)(this["LenCustomerShortName"]));
            }
        }
    }
}

namespace My
{
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed partial class MySettingsProperty
    {
        
        /// <summary>
        /// Settings forwards to MySettings.Default, so both access paths return one shared
        /// instance.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::My.MySettings Settings
        {
            get
            {
                return global::My.MySettings.Default;
            }
        }
    }
}
