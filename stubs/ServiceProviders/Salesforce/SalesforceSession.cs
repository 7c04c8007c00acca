// Stand-in for the Salesforce web service API (a remote service; no registry serves a client for it that could
// reach it from here): signing in, describing the objects, querying them and saving records, over the objects
// kept in the local folder that stands for the org (see ServiceProviders.Common.ObjectFolder).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using ServiceProviders.Common;

namespace ServiceProviders.Salesforce
{
    /// <summary>
    /// A signed-in session. The production and the sandbox login each lead to a folder (see
    /// ProductionFolder, SandboxFolder) whose "users" file lists "user:password:token" lines and
    /// whose objects are its tables. A record's Id is made by the service: the first three letters
    /// of its object and a running number, 18 characters.
    /// </summary>
    public sealed class SalesforceSession
    {
        /// <summary>The org reached by the production login: $SALESFORCE_FOLDER, else "Salesforce/production" in the local application data.</summary>
        public static string ProductionFolder { get; set; } = Environment.GetEnvironmentVariable("SALESFORCE_FOLDER")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Salesforce", "production");

        /// <summary>The org reached by the sandbox login: $SALESFORCE_SANDBOX_FOLDER, else "Salesforce/sandbox" in the local application data.</summary>
        public static string SandboxFolder { get; set; } = Environment.GetEnvironmentVariable("SALESFORCE_SANDBOX_FOLDER")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Salesforce", "sandbox");

        private const string IdField = "Id";

        private readonly ObjectFolder _org;

        private SalesforceSession(ObjectFolder org, string userName)
        {
            _org = org;
            UserName = userName;
        }

        public string UserName { get; }

        /// <summary>Signs in; throws SalesforceException (INVALID_LOGIN) for a wrong user, password or token.</summary>
        public static SalesforceSession Login(string userName, string password, string securityToken, bool useSandbox)
        {
            var org = new ObjectFolder(useSandbox ? SandboxFolder : ProductionFolder);
            if (!org.Exists)
                throw new SalesforceException("UNKNOWN_EXCEPTION", "The " + (useSandbox ? "sandbox" : "production") + " login service cannot be reached.");
            if (string.IsNullOrEmpty(userName) || !org.Admits(userName, password, securityToken ?? string.Empty))
                throw new SalesforceException("INVALID_LOGIN", "Invalid username, password, security token; or user locked out.");
            return new SalesforceSession(org, userName);
        }

        /// <summary>The names of the org's objects.</summary>
        public List<string> DescribeGlobal()
        {
            return _org.ObjectNames();
        }

        /// <summary>The fields of an object. Throws SalesforceException (INVALID_TYPE) when there is no such object.</summary>
        public List<SalesforceField> Describe(string objectName)
        {
            return Load(objectName).Columns.Cast<DataColumn>().Select(c => new SalesforceField
            {
                Name = c.ColumnName,
                Label = c.Caption,
                Type = c.DataType,
                Length = c.MaxLength > 0 ? c.MaxLength : 0,
                Nillable = c.AllowDBNull,
                Createable = !c.ReadOnly,
                Updateable = !c.ReadOnly
            }).ToList();
        }

        /// <summary>The records a query selects: SELECT fields FROM object [WHERE field = value [AND …]].</summary>
        public DataTable Query(string soql)
        {
            Statement statement;
            try
            {
                statement = Statement.Parse(soql);
            }
            catch (ServiceException ex)
            {
                throw new SalesforceException("MALFORMED_QUERY", ex.Message);
            }
            if (statement.Kind != Statement.Kinds.Select)
                throw new SalesforceException("MALFORMED_QUERY", "Only SELECT queries are run.");
            try
            {
                return ServiceCommand.Select(statement, Load(statement.ObjectName),
                    p => throw new SalesforceException("MALFORMED_QUERY", "A query takes no parameters."));
            }
            catch (ServiceException ex)
            {
                throw new SalesforceException("INVALID_FIELD", ex.Message);
            }
        }

        /// <summary>
        /// Adds the records to the object, each on its own: a record the object refuses (an unknown
        /// or read-only field, a required field left empty, a value of the wrong type or too long)
        /// gets its error, the others their new Id.
        /// </summary>
        public List<SaveResult> Create(string objectName, IList<IDictionary<string, object>> records)
        {
            var table = Load(objectName);
            var results = new List<SaveResult>();
            var idColumn = table.Columns[IdField];
            foreach (var record in records)
            {
                try
                {
                    var row = ObjectFolder.AddRow(table, record.Keys.ToList(), record.Values.ToList(),
                        r => { if (idColumn != null) r[idColumn] = NewId(table); });
                    results.Add(new SaveResult { Success = true, Id = idColumn != null ? row[idColumn].ToString() : null });
                }
                catch (ServiceException ex)
                {
                    results.Add(new SaveResult { Success = false, Error = ex.Message });
                }
            }
            _org.Save(table);
            return results;
        }

        /// <summary>
        /// Changes the records named by their Id, each on its own: a record with no Id or an Id the
        /// object lacks, or a value it refuses, gets its error.
        /// </summary>
        public List<SaveResult> Update(string objectName, IList<IDictionary<string, object>> records)
        {
            var table = Load(objectName);
            var results = new List<SaveResult>();
            foreach (var record in records)
            {
                try
                {
                    if (!record.TryGetValue(IdField, out var id) || id == null || id == DBNull.Value)
                        throw new ServiceException("The record has no Id.");
                    var row = table.Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToString(r[IdField]) == Convert.ToString(id))
                              ?? throw new ServiceException("There is no record with the Id '" + id + "'.");
                    var values = new Dictionary<DataColumn, object>();
                    foreach (var pair in record.Where(p => p.Key != IdField))
                    {
                        var column = table.Columns[pair.Key] ?? throw new ServiceException("The object '" + table.TableName + "' has no field '" + pair.Key + "'.");
                        if (column.ReadOnly)
                            throw new ServiceException("The field '" + column.ColumnName + "' cannot be written.");
                        var value = ObjectFolder.ToColumnType(column, pair.Value);
                        if (value == DBNull.Value && !column.AllowDBNull)
                            throw new ServiceException("The field '" + column.ColumnName + "' is required.");
                        values[column] = value;
                    }
                    foreach (var pair in values)
                        row[pair.Key] = pair.Value;
                    results.Add(new SaveResult { Success = true, Id = Convert.ToString(id) });
                }
                catch (ServiceException ex)
                {
                    results.Add(new SaveResult { Success = false, Error = ex.Message });
                }
            }
            _org.Save(table);
            return results;
        }

        private DataTable Load(string objectName)
        {
            if (_org.Find(objectName) == null)
                throw new SalesforceException("INVALID_TYPE", "sObject type '" + objectName + "' is not supported.");
            return _org.Load(objectName);
        }

        /// <summary>The next Id of the object: its first three letters and the next running number, 18 characters.</summary>
        private static string NewId(DataTable table)
        {
            var prefix = (table.TableName + "xxx").Substring(0, 3);
            var last = table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[IdField]))
                .Where(id => id.Length == 18 && id.StartsWith(prefix, StringComparison.Ordinal))
                .Select(id => long.TryParse(id.Substring(3), NumberStyles.None, CultureInfo.InvariantCulture, out var n) ? n : 0)
                .DefaultIfEmpty(0).Max();
            return prefix + (last + 1).ToString("D15", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A field of an object, as Describe gives it.</summary>
    public sealed class SalesforceField
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public Type Type { get; set; }
        /// <summary>The longest text the field takes; 0 for no limit or a field that is not text.</summary>
        public int Length { get; set; }
        public bool Nillable { get; set; }
        public bool Createable { get; set; }
        public bool Updateable { get; set; }
    }

    /// <summary>What saving one record came to: its Id, or the error that refused it.</summary>
    public sealed class SaveResult
    {
        public bool Success { get; set; }
        public string Id { get; set; }
        public string Error { get; set; }
    }

    /// <summary>A fault the service answers with: its code (INVALID_LOGIN, INVALID_TYPE, …) and message.</summary>
    public class SalesforceException : Exception
    {
        public SalesforceException(string code, string message)
            : base(code + ": " + message)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
