using System.Collections.Generic;
using System.Linq;
using gardelio.Export;
using ServiceProviders.Crm;

namespace gardelio.Data.AdoNetClients.Services
{
    /// <summary>
    /// Dynamics CRM, as the connector dialog opens it. An export writes into an entity the CRM has
    /// already, after the user confirms it (DynamicsCrmExportHelper.ConfigureReader): the entity is
    /// neither dropped nor made, and emptying it is asked for in the same way.
    /// </summary>
    public class DynamicsCrmClient : ServiceClient
    {
        public DynamicsCrmClient(DynamicsCrmConnectionStringBuilder connectionStringBuilder)
            : base(nameof(SourceDb.DYNAMICS_CRM), connectionString => new DynamicsCrmConnection(connectionString), connectionStringBuilder)
        {
        }

        /// <summary>
        /// False when the user does not confirm the export. Otherwise the entity must exist
        /// (InvalidOperationException) and have a field of each name (IncompatibleSchemaException);
        /// the rows are then added to it.
        /// </summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            if (!DynamicsCrmExportHelper.ConfigureReader(this, fields.Select(f => f.Name)))
                return false;
            if (!TableExists(schemaName, tableName))
                throw new System.InvalidOperationException("Dynamics CRM has no entity '" + tableName + "': an export writes into an existing entity.");
            return base.CreateTable(schemaName, tableName, fields, false, false);
        }

        /// <summary>Deletes every record of the entity, once the user confirms the export; OperationCanceledException when not.</summary>
        public override void TruncateTable(string schemaName, string tableName)
        {
            if (!DynamicsCrmExportHelper.ConfigureReader(this, Enumerable.Empty<string>()))
                throw new System.OperationCanceledException("The export to Dynamics CRM was not confirmed.");
            base.TruncateTable(schemaName, tableName);
        }
    }
}
