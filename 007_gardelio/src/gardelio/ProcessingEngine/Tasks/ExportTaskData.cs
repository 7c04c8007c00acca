/*
 * Input for the export task, tagged with the same "Processing export" name as ExportTask. It holds
 * the database type, connection string and table name.
 */
using VelviNex.Engine.Attributes;
using gardelio.Data;

namespace gardelio.ProcessingEngine.Tasks
{
	[EngineTaskData("Processing export")]
	public class ExportTaskData
	{
		public SourceDb DbType { get; private set; }
		public string ConnectionString { get; private set; }
		public string TableName { get; private set; }


		public ExportTaskData(SourceDb dbType, string connectionString, string tableName)
		{
			DbType = dbType;
			ConnectionString = connectionString;
			TableName = tableName;
		}
	}
}
