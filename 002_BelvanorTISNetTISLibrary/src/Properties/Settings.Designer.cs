namespace Belvanor.TISNet.TISLibrary.Properties {
    
    
    /// <summary>
    ///   Represents a strongly typed settings class.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif")]
        public string FontNazev {
            get {
                return ((string)(this["FontNazev"]));
            }
            set {
                this["FontNazev"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public float FontVelikost {
            get {
                return ((float)(this["FontVelikost"]));
            }
            set {
                this["FontVelikost"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Skin")]
        public global::DevExpress.LookAndFeel.LookAndFeelStyle VzhledStyl {
            get {
                return ((global::DevExpress.LookAndFeel.LookAndFeelStyle)(this["VzhledStyl"]));
            }
            set {
                this["VzhledStyl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public string VzhledNazev {
            get {
                return ((string)(this["VzhledNazev"]));
            }
            set {
                this["VzhledNazev"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VzhledPouzitWindows {
            get {
                return ((bool)(this["VzhledPouzitWindows"]));
            }
            set {
                this["VzhledPouzitWindows"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("podpora@vendor.example")]
        public string PodporaEmail {
            get {
                return ((string)(this["PodporaEmail"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("www.vendor.example")]
        public string PodporaWeb {
            get {
                return ((string)(this["PodporaWeb"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://php5.vendor.example")]
        public string PodporaNapovedaServer {
            get {
                return ((string)(this["PodporaNapovedaServer"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("index.php/")]
        public string PodporaNapovedaOdkaz {
            get {
                return ((string)(this["PodporaNapovedaOdkaz"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("www.vendor.example")]
        public string ProduktWeb {
            get {
                return ((string)(this["ProduktWeb"]));
            }
        }
    }
}
