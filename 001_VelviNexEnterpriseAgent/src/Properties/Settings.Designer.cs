//------------------------------------------------------------------------------
// The agent's user settings: the main program to start, the tasks file, the data and temp
// folders (and their defaults from the installer's arguments), the startup entry and whether the
// agent was running when it last closed.
//------------------------------------------------------------------------------

namespace VelviNexEnterpriseAgent.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AgentIsRunning
        {
            get { return ((bool)(this["AgentIsRunning"])); }
            set { this["AgentIsRunning"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DmeExecutableName
        {
            get { return ((string)(this["DmeExecutableName"])); }
            set { this["DmeExecutableName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScheduledTasksFileName
        {
            get { return ((string)(this["ScheduledTasksFileName"])); }
            set { this["ScheduledTasksFileName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultExecutableName
        {
            get { return ((string)(this["DefaultExecutableName"])); }
            set { this["DefaultExecutableName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultTasksFileName
        {
            get { return ((string)(this["DefaultTasksFileName"])); }
            set { this["DefaultTasksFileName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DataPath
        {
            get { return ((string)(this["DataPath"])); }
            set { this["DataPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TempDataPath
        {
            get { return ((string)(this["TempDataPath"])); }
            set { this["TempDataPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultDataPath
        {
            get { return ((string)(this["DefaultDataPath"])); }
            set { this["DefaultDataPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultTempDataPath
        {
            get { return ((string)(this["DefaultTempDataPath"])); }
            set { this["DefaultTempDataPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddToStartup
        {
            get { return ((bool)(this["AddToStartup"])); }
            set { this["AddToStartup"] = value; }
        }
    }
}
