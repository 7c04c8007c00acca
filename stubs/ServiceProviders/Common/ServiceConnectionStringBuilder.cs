// Stand-in for the ADO.NET providers of the remote services (not served by any registry): the settings of a
// connection to a service, as its connection dialog edits them.
using System.ComponentModel;
using System.Data.Common;

namespace ServiceProviders.Common
{
    /// <summary>
    /// The address of the service (here the local folder that stands for it: a path or a file: URI),
    /// the user and the password. A service whose address is named otherwise overrides Address.
    /// </summary>
    public abstract class ServiceConnectionStringBuilder : DbConnectionStringBuilder
    {
        protected ServiceConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString ?? string.Empty;
        }

        [Category("Connection")]
        [DisplayName("Url")]
        [Description("The address of the service. Here a local folder stands for the service: its path or file: URI.")]
        public virtual string Url
        {
            get => Get("Url");
            set => this["Url"] = value;
        }

        [Category("Authentication")]
        [DisplayName("User")]
        [Description("The user name to sign in with.")]
        public string User
        {
            get => Get("User");
            set => this["User"] = value;
        }

        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("The password of the user.")]
        [PasswordPropertyText(true)]
        public string Password
        {
            get => Get("Password");
            set => this["Password"] = value;
        }

        /// <summary>Where the service is: its Url unless the service names it otherwise.</summary>
        [Browsable(false)]
        public virtual string Address => Url;

        protected string Get(string key)
        {
            return TryGetValue(key, out var value) ? value as string ?? value?.ToString() ?? string.Empty : string.Empty;
        }
    }
}
