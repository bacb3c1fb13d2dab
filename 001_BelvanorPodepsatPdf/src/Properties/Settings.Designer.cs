namespace Belvanor.PodepsatPdf.Properties {
    
    
    /// <summary>
    ///   Represents a strongly typed settings class.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Belvanor.PdfCrypto.NastaveniPodpisu PdfPodpis {
            get {
                return ((global::Belvanor.PdfCrypto.NastaveniPodpisu)(this["PdfPodpis"]));
            }
            set {
                this["PdfPodpis"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VlastniCertifikatSoubor {
            get {
                return ((string)(this["VlastniCertifikatSoubor"]));
            }
            set {
                this["VlastniCertifikatSoubor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VlastniCertifikatSerialNumber {
            get {
                return ((string)(this["VlastniCertifikatSerialNumber"]));
            }
            set {
                this["VlastniCertifikatSerialNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ZachovatPuvodniNepodepsaneDokumenty {
            get {
                return ((bool)(this["ZachovatPuvodniNepodepsaneDokumenty"]));
            }
            set {
                this["ZachovatPuvodniNepodepsaneDokumenty"] = value;
            }
        }
    }
}
