using System;
using System.Data.Common;

namespace gardelio.ConnectorsGUI.Salesforce.Helpers
{
    /// <summary>
    /// What signs a user in to Salesforce: the user name, password and security token, and whether
    /// the sandbox is meant; saved under a profile name.
    /// </summary>
    public class SfUserProfileInfo
    {
        private const string ProfileNameKey = "ProfileName";
        private const string UserNameKey = "UserName";
        private const string PasswordKey = "Password";
        private const string SecurityTokenKey = "SecurityToken";
        private const string UseSandboxKey = "UseSandbox";

        public string ProfileName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string SecurityToken { get; set; }

        public bool UseSandbox { get; set; }

        /// <summary>The profile as a connection string (a source's configuration keeps it so).</summary>
        public string ToConnectionString()
        {
            var builder = new DbConnectionStringBuilder
            {
                [ProfileNameKey] = ProfileName ?? string.Empty,
                [UserNameKey] = UserName ?? string.Empty,
                [PasswordKey] = Password ?? string.Empty,
                [SecurityTokenKey] = SecurityToken ?? string.Empty,
                [UseSandboxKey] = UseSandbox
            };
            return builder.ConnectionString;
        }

        /// <summary>The profile a connection string of ToConnectionString holds; a missing setting is left empty.</summary>
        public static SfUserProfileInfo FromConnectionString(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            string Get(string key) => builder.TryGetValue(key, out var value) ? Convert.ToString(value) : string.Empty;
            return new SfUserProfileInfo
            {
                ProfileName = Get(ProfileNameKey),
                UserName = Get(UserNameKey),
                Password = Get(PasswordKey),
                SecurityToken = Get(SecurityTokenKey),
                UseSandbox = bool.TryParse(Get(UseSandboxKey), out var sandbox) && sandbox
            };
        }

        public override string ToString()
        {
            return ProfileName;
        }
    }
}
