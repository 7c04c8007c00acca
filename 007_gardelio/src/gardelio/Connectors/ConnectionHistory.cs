using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using gardelio.Data;
using gardelio.Properties;

namespace gardelio.Connectors
{
    /// <summary>
    /// The saved connections of one source type, kept in the type's connection-string list of the
    /// user's settings (MySQLConnectionStrings, …), one entry a connection. Each entry holds the
    /// name, the date saved and the connection string as the keys Name, DateAdded and
    /// ConnectionString of one connection string, so any value may hold ';' or '='.
    /// </summary>
    public class ConnectionHistory
    {
        private const string NameKey = "Name";
        private const string DateAddedKey = "DateAdded";
        private const string ConnectionStringKey = "ConnectionString";

        private readonly string _settingName;
        private readonly string[] _keyConnectionSettingsNames;
        private readonly List<ConnectionDescription> _descriptions = new List<ConnectionDescription>();

        private ConnectionHistory(string settingName, string friendlyName, bool connectionTestEnabled, params string[] keyConnectionSettingsNames)
        {
            _settingName = settingName;
            ConnectorFriendlyName = friendlyName;
            ConnectionTestEnabled = connectionTestEnabled;
            _keyConnectionSettingsNames = keyConnectionSettingsNames;
        }

        /// <summary>The history of a source type (empty until Init). Throws NotSupportedException for a type that keeps none.</summary>
        public static ConnectionHistory Create(SourceDb sourceDb)
        {
            switch (sourceDb)
            {
                case SourceDb.MYSQL:
                    return new ConnectionHistory(nameof(Settings.MySQLConnectionStrings), "MySQL", true,
                        "Server", "Port", "UserID", "Password", "Database");
                case SourceDb.POSTGRESQL:
                    return new ConnectionHistory(nameof(Settings.PostgreSQLConnectionStrings), "PostgreSQL", true,
                        "Host", "Port", "Database", "Username", "Password");
                case SourceDb.ORACLE:
                    return new ConnectionHistory(nameof(Settings.OracleConnectionStrings), "Oracle", true,
                        "DataSource", "UserID", "Password");
                case SourceDb.TERADATA:
                    return new ConnectionHistory(nameof(Settings.TeradataConnectionStrings), "Teradata", true,
                        "DataSource", "PortNumber", "Database", "UserId", "Password");
                case SourceDb.SALESFORCE:
                    return new ConnectionHistory(nameof(Settings.SalesforceConnectionStrings), "Salesforce", true,
                        "UserName", "Password", "SecurityToken", "UseSandbox");
                case SourceDb.MONGODB:
                    return new ConnectionHistory(nameof(Settings.MongoDbConnectionStrings), "MongoDB", true,
                        "Server", "Port", "Database", "User", "Password");
                case SourceDb.MSACCESS:
                    return new ConnectionHistory(nameof(Settings.AccessConnectionStrings), "Access", true,
                        "DataSource", "User", "Password");
                case SourceDb.DYNAMICS_CRM:
                    return Service(nameof(Settings.DynamicsCRMConnectionStrings), "Dynamics CRM");
                case SourceDb.SUGARCRM:
                    return Service(nameof(Settings.SugarCRMConnectionStrings), "SugarCRM");
                case SourceDb.Hubspot:
                    return Service(nameof(Settings.HubspotConnectionStrings), "HubSpot");
                case SourceDb.ZohoCrm:
                    return Service(nameof(Settings.ZohoCrmConnectionStrings), "Zoho CRM");
                case SourceDb.SalesforcePardot:
                    return Service(nameof(Settings.SalesforcePardotConnectionStrings), "Salesforce Pardot");
                case SourceDb.NetSuite:
                    return Service(nameof(Settings.NetSuiteConnectionStrings), "NetSuite");
                case SourceDb.QuickBooks:
                    return Service(nameof(Settings.QuickBooksConnectionStrings), "QuickBooks");
                case SourceDb.Cognos:
                    return Service(nameof(Settings.CognosConnectionStrings), "Cognos");
                case SourceDb.Outlook:
                    return Service(nameof(Settings.OutlookConnectionStrings), "Outlook");
                case SourceDb.EMAIL:
                    return Service(nameof(Settings.EmailConnectionStrings), "E-mail");
                case SourceDb.FACEBOOK:
                    return Service(nameof(Settings.FacebookConnectionStrings), "Facebook");
                case SourceDb.TWITTER:
                    return Service(nameof(Settings.TwitterConnectionStrings), "Twitter");
                case SourceDb.HBASE:
                    return Service(nameof(Settings.HbaseConnectionStrings), "HBase");
                default:
                    throw new NotSupportedException("No connection history for the data source type '" + sourceDb + "'.");
            }
        }

        /// <summary>A service's history: its connection needs the service's address, a user and a password.</summary>
        private static ConnectionHistory Service(string settingName, string friendlyName)
        {
            return new ConnectionHistory(settingName, friendlyName, true, "Url", "User", "Password");
        }

        /// <summary>The name of the source type as the connection dialogs show it.</summary>
        public string ConnectorFriendlyName { get; }

        /// <summary>Whether a connection of this type can be tested before it is used.</summary>
        public bool ConnectionTestEnabled { get; }

        /// <summary>The settings of the type's connection string builder that a connection needs, in the order they are asked for.</summary>
        public string[] GetKeyConnectionSettingsNames()
        {
            return (string[])_keyConnectionSettingsNames.Clone();
        }

        /// <summary>Loads the saved connections from the user's settings; an entry that cannot be read is left out.</summary>
        public void Init()
        {
            _descriptions.Clear();
            var entries = Settings.Default[_settingName] as List<string>;
            if (entries == null)
                return;
            foreach (var entry in entries)
            {
                var builder = new DbConnectionStringBuilder();
                try
                {
                    builder.ConnectionString = entry;
                }
                catch (ArgumentException)
                {
                    continue;
                }
                if (!builder.TryGetValue(NameKey, out var name) || !builder.TryGetValue(ConnectionStringKey, out var connectionString))
                    continue;
                builder.TryGetValue(DateAddedKey, out var dateAdded);
                DateTime.TryParse(Convert.ToString(dateAdded), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date);
                _descriptions.Add(new ConnectionDescription
                {
                    ConnectionName = (string)name,
                    ConnectionString = (string)connectionString,
                    DateAdded = date
                });
            }
        }

        /// <summary>The saved connections, in the order they were saved.</summary>
        public List<ConnectionDescription> GetConnectionDescriptionList()
        {
            return _descriptions.ToList();
        }

        public ConnectionDescription CreateNewConnectionDescription()
        {
            return new ConnectionDescription { DateAdded = DateTime.Now };
        }

        public void Add(ConnectionDescription connectionDescription)
        {
            _descriptions.Add(connectionDescription);
        }

        public void Remove(ConnectionDescription connectionDescription)
        {
            _descriptions.Remove(connectionDescription);
        }

        /// <summary>Writes the connections to the user's settings and saves them.</summary>
        public void Save()
        {
            Settings.Default[_settingName] = _descriptions.Select(d =>
            {
                var builder = new DbConnectionStringBuilder
                {
                    [NameKey] = d.ConnectionName,
                    [DateAddedKey] = d.DateAdded.ToString("o", CultureInfo.InvariantCulture),
                    [ConnectionStringKey] = d.ConnectionString
                };
                return builder.ConnectionString;
            }).ToList();
            Settings.Default.Save();
        }
    }
}
