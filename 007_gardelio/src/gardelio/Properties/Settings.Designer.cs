namespace gardelio.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> OracleConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["OracleConnectionStrings"]));
            }
            set {
                this["OracleConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> FacebookConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["FacebookConnectionStrings"]));
            }
            set {
                this["FacebookConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> TwitterConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["TwitterConnectionStrings"]));
            }
            set {
                this["TwitterConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> DynamicsCRMConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["DynamicsCRMConnectionStrings"]));
            }
            set {
                this["DynamicsCRMConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> ExcelConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["ExcelConnectionStrings"]));
            }
            set {
                this["ExcelConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> XmlConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["XmlConnectionStrings"]));
            }
            set {
                this["XmlConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> JsonConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["JsonConnectionStrings"]));
            }
            set {
                this["JsonConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> MongoDbConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["MongoDbConnectionStrings"]));
            }
            set {
                this["MongoDbConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> HbaseConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["HbaseConnectionStrings"]));
            }
            set {
                this["HbaseConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> SalesforceConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["SalesforceConnectionStrings"]));
            }
            set {
                this["SalesforceConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> AccessConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["AccessConnectionStrings"]));
            }
            set {
                this["AccessConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> MySQLConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["MySQLConnectionStrings"]));
            }
            set {
                this["MySQLConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> SugarCRMConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["SugarCRMConnectionStrings"]));
            }
            set {
                this["SugarCRMConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> PostgreSQLConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["PostgreSQLConnectionStrings"]));
            }
            set {
                this["PostgreSQLConnectionStrings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> EmailConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["EmailConnectionStrings"]));
            }
            set {
                this["EmailConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> TeradataConnectionStrings
        {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["TeradataConnectionStrings"]));
            }
            set {
                this["TeradataConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AreSavedConnectionsShown {
            get {
                return ((bool)(this["AreSavedConnectionsShown"]));
            }
            set {
                this["AreSavedConnectionsShown"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseShortProfilingAndPredicions {
            get {
                return ((bool)(this["UseShortProfilingAndPredicions"]));
            }
        }
    }
}
