namespace BELDERIX.IM.CH.AVGBS.Converter.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.interlis.ch/INTERLIS2.2")]
        public string XSDNamespace {
            get {
                return ((string)(this["XSDNamespace"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%NBIdent%_Mut_%AVMutationsNummer%_%DT%")]
        public string XMLDestinationFileNameFormat {
            get {
                return ((string)(this["XMLDestinationFileNameFormat"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xo3130")]
        public string AVMutationTID {
            get {
                return ((string)(this["AVMutationTID"]));
            }
            set {
                this["AVMutationTID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9999")]
        public string AVMutationsNummer {
            get {
                return ((string)(this["AVMutationsNummer"]));
            }
            set {
                this["AVMutationsNummer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CH0000000000")]
        public string NBIdent {
            get {
                return ((string)(this["NBIdent"]));
            }
            set {
                this["NBIdent"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Grundstücksmutation Test")]
        public string AVMutationBeschrieb {
            get {
                return ((string)(this["AVMutationBeschrieb"]));
            }
            set {
                this["AVMutationBeschrieb"] = value;
            }
        }
    }
}
