namespace gardelio.Properties {
    
    /// <summary>The saved connections of the service types that have no list in Settings.Designer.cs.</summary>
    internal sealed partial class Settings {

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> HubspotConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["HubspotConnectionStrings"]));
            }
            set {
                this["HubspotConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> ZohoCrmConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["ZohoCrmConnectionStrings"]));
            }
            set {
                this["ZohoCrmConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> SalesforcePardotConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["SalesforcePardotConnectionStrings"]));
            }
            set {
                this["SalesforcePardotConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> NetSuiteConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["NetSuiteConnectionStrings"]));
            }
            set {
                this["NetSuiteConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> QuickBooksConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["QuickBooksConnectionStrings"]));
            }
            set {
                this["QuickBooksConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> CognosConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["CognosConnectionStrings"]));
            }
            set {
                this["CognosConnectionStrings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Generic.List<string> OutlookConnectionStrings {
            get {
                return ((global::System.Collections.Generic.List<string>)(this["OutlookConnectionStrings"]));
            }
            set {
                this["OutlookConnectionStrings"] = value;
            }
        }
    }
}
