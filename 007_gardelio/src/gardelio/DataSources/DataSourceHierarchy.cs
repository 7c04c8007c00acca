/*
 * Builds the catalogue of data source choices shown to the user. Init fills Hierarchy with
 * categories, and each item gets a caption, an order, a SourceDb type and two icons chosen by
 * type. Small icons come from either the resources of ConnectorControl or Properties.Resources.
 * Large icons come from Properties.Resources or the DevExpress image cache. Hierarchy starts
 * empty, so Init must run before the indexer or GetCaptionForSource can find anything. A selection
 * is passed on through InvokeAddSourceClick, which raises AddSourceClick with the chosen SourceDb.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using gardelio.Connectors;
using gardelio.Data;
using log4net;

namespace gardelio.DataSources
{
    public class DataSourceHierarchy
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DataSourceHierarchy));

        /// <summary>
        /// Keys read from the resource set of ConnectorControl through GetImageFromResources; a key
        /// missing from that set makes the lookup return null rather than throw.
        /// </summary>
        private const string IconExcel = "excelSimpleButton.Image";
        private const string IconSqlServer = "sqlServerSimpleButton.Image";
        private const string IconMysql = "mysqlSimpleButton.Image";
        private const string IconOdbc = "odbcSimpleButton.Image";
        private const string IconTextDelimited = "textDelimitedSimpleButton.Image";
        private const string IconFixedWidth = "fixedWidthSimpleButton.Image";
        private const string IconOleDb = "oleDbSimpleButton.Image";
        private const string IconSforce = "sforceSimpleButton.Image";
        private const string IconDb2 = "db2SimpleButton.Image";
        private const string IconDBase = "dBaseSimpleButton.Image";
        private const string IconOracle = "oracleSimpleButton.Image";
        private const string IconJson = "jsonSimpleButton.Image";

        private const string IconRecentSourcesCategory = @"images/spreadsheet/namemanager_32x32.png";
        private const string IconFilesCategory = @"images/export/exportfile_32x32.png";
        private const string IconDatabasesCategory = @"images/data/database_32x32.png";
        private const string IconCrmCategory = @"images/scheduling/groupbydate_32x32.png";
        private const string IconSocialCategory = @"images/people/usergroup_32x32.png";
        private const string IconOtherCategory = @"images/data/servermode_32x32.png";

        /// <summary>
        /// Paths inside the DevExpress image cache, used by GetLargeIconForSource for the delimited
        /// and fixed width text sources.
        /// </summary>
        private const string IconTextDelimitedLarge = @"devav/actions/printincludeevaluations_32x32.png";
        private const string IconFixedWidthLarge = @"devav/layout/list_32x32.png";

        /// <summary>
        /// Created once in the constructor and reused for every small-icon lookup made through
        /// GetImageFromResources.
        /// </summary>
        private readonly ComponentResourceManager _resources;
        /// <summary>
        /// Init appends categories in the order AddCategory is called, and that order is also the
        /// search order of GetCaptionForSource and the index order of the indexer.
        /// </summary>
        public List<DataSourceCategory> Hierarchy { get; set; } = new List<DataSourceCategory>();

        public DataSourceHierarchy()
        {
            _resources = new ComponentResourceManager(typeof(ConnectorControl));
        }

        public event EventHandler<AddSourceEventArgs> AddSourceClick;

        /// <summary>
        /// Positional access into Hierarchy; an index outside 0 to Count-1 makes the list throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DataSourceCategory this[int index] => Hierarchy[index];

        /// <summary>
        /// Both icon sizes are resolved from the type alone, so a given SourceDb gets the same
        /// images whatever category or caption it is given.
        /// </summary>
        private void AddItemToCategory(DataSourceCategory category, string caption, int order, SourceDb type)
        {
            category.AddItem(caption, order, type, GetIconForSource(type), GetLargeIconForSource(type));
            Log.Debug($"Source [{type}] added.");
        }

        private void AddCategory(DataSourceCategory category)
        {
            Hierarchy.Add(category);
            Log.Debug($"Category \"{category.Name}\" added.");
        }

        /// <summary>
        /// Fills Hierarchy with the built-in categories and their items. Hierarchy is not cleared
        /// first, so a second call appends another set of categories, and GetCaptionForSource still
        /// returns the first match. With forImport true, the Tableau and Data Library items are
        /// left out, which gives four file items instead of five and one item in Other instead of
        /// two.
        /// </summary>
        public void Init(bool forImport = false)
        {
            Log.Debug("Initializing data source hierarchy...");

            // The number after the description is the category's order. Item orders inside a
            // category need not be contiguous: Databases uses 0 to 4, then 7, 9 and 10.
            var recentCategory = new DataSourceCategory("Files", "File Data Sources", 1, Properties.Resources.file);
            var databasesCategory = new DataSourceCategory("Databases", "Database Sources", 2, Properties.Resources.db);
            var crmCategory = new DataSourceCategory("CRM", "CRM Data Sources", 3, Properties.Resources.crm);
            var socialCategory = new DataSourceCategory("Social", "Social Network Data Sources", 4, Properties.Resources.social);
            var servicesCategory = new DataSourceCategory("Services", "Service Data Sources", 4, Properties.Resources.service);
            var otherCategory = new DataSourceCategory("Other", "Other Connectors", 5, Properties.Resources.other);

            // The order of these calls fixes the list order of Hierarchy, whatever order numbers
            // were passed to the constructors.
            AddCategory(recentCategory);
            AddCategory(databasesCategory);
            AddCategory(crmCategory);
            AddCategory(otherCategory);

            AddItemToCategory(recentCategory, "Delimited Text File", 0, SourceDb.TextDelimited);
            AddItemToCategory(recentCategory, "Excel (.xlsx)", 1, SourceDb.Excel2007);
            AddItemToCategory(recentCategory, "Excel 97-2003 (.xls)", 2, SourceDb.Excel97);
            AddItemToCategory(recentCategory, "Fixed Width Text File", 3, SourceDb.FixedWidth);

            if (!forImport)
            {
                AddItemToCategory(recentCategory, "Tableau", 4, SourceDb.tableau2);
            }

            AddItemToCategory(databasesCategory, "SQL Server", 0, SourceDb.Sql);
            AddItemToCategory(databasesCategory, "Oracle", 1, SourceDb.Oracle);
            AddItemToCategory(databasesCategory, "Teradata", 2, SourceDb.Teradata);
            AddItemToCategory(databasesCategory, "MySQL", 3, SourceDb.MySql);
            AddItemToCategory(databasesCategory, "PostgreSQL", 4, SourceDb.PostgreSql);
            AddItemToCategory(databasesCategory, "DB2", 7, SourceDb.Db2AS400);
            AddItemToCategory(databasesCategory, "DBF", 9, SourceDb.Dbf);
            AddItemToCategory(databasesCategory, "OLE DB", 10, SourceDb.Ole);

            AddItemToCategory(crmCategory, "Salesforce", 0, SourceDb.Salesforce);

            AddItemToCategory(socialCategory, "Facebook", 0, SourceDb.Facebook);
            AddItemToCategory(socialCategory, "Twitter", 1, SourceDb.Twitter);

            AddItemToCategory(servicesCategory, "XML", 0, SourceDb.XML);
            AddItemToCategory(servicesCategory, "JSON", 1, SourceDb.Json);

            AddItemToCategory(otherCategory, "ODBC", 0, SourceDb.Odbc);
            if (!forImport)
            {
                AddItemToCategory(otherCategory, "Data Library", 2, SourceDb.SavedTable);
            }

            Log.Debug("Data source hierarchy initialized.");
        }

        /// <summary>
        /// Lets code outside the class raise AddSourceClick. The call goes through the virtual
        /// OnAddSourceClick, so a subclass can change how the event is raised.
        /// </summary>
        public void InvokeAddSourceClick(SourceDb sourceType)
        {
            OnAddSourceClick(sourceType);
        }

        /// <summary>
        /// Scans the categories in Hierarchy order and returns the caption of the first item whose
        /// Type matches. It returns null when no category holds the type, including before Init has
        /// run. For example, after Init(true) SourceDb.tableau2 yields null, while after Init() it
        /// yields "Tableau".
        /// </summary>
        public string GetCaptionForSource(SourceDb source)
        {
            foreach (var category in Hierarchy)
            {
                var sourceItem = category.Items.Find(item => item.Type == source);
                if (sourceItem != null)
                {
                    return sourceItem.Caption;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the key is absent. An object of a non-Image type stored under the key
        /// would make the cast throw InvalidCastException.
        /// </summary>
        private Image GetImageFromResources(string resourceName)
        {
            return (Image)_resources.GetObject(resourceName);
        }

        /// <summary>
        /// Maps a source type to its small icon, drawing on two stores: keyed images from
        /// ConnectorControl's resources and typed properties of Properties.Resources. Any type
        /// without its own case gets the ODBC image from the keyed store.
        /// </summary>
        private Image GetIconForSource(SourceDb source)
        {
            switch (source)
            {
                case SourceDb.TextDelimited:
                    return GetImageFromResources(IconTextDelimited);
                case SourceDb.Db2AS400:
                    return GetImageFromResources(IconDb2);
                case SourceDb.Dbf:
                    return GetImageFromResources(IconDBase);
                case SourceDb.Excel97:
                    return Properties.Resources.c_excel_16;
                case SourceDb.Excel2007:
                    return Properties.Resources.c_excel2007_16;
                case SourceDb.FixedWidth:
                    return GetImageFromResources(IconFixedWidth);
                case SourceDb.MySql:
                    return GetImageFromResources(IconMysql);
                case SourceDb.Odbc:
                    return GetImageFromResources(IconOdbc);
                case SourceDb.Ole:
                    return GetImageFromResources(IconOleDb);
                case SourceDb.Oracle:
                    return Properties.Resources.c_oracle_16;
                case SourceDb.Salesforce:
                    return Properties.Resources.Salesforce16;
                case SourceDb.Sql:
                    return GetImageFromResources(IconSqlServer);
                case SourceDb.tableau2:
                    return Properties.Resources.tableau_16;
                case SourceDb.MongoDb:
                    return Properties.Resources.c_mongodb_16;
                case SourceDb.Hbase:
                    return Properties.Resources.c_hbase_16;
                case SourceDb.Json:
                    return Properties.Resources.c_json_16;
                case SourceDb.Mdb:
                    return Properties.Resources.c_access_16;
                case SourceDb.Facebook:
                    return Properties.Resources.c_facebook_16;
                case SourceDb.Twitter:
                    return Properties.Resources.c_twitter_16;
                case SourceDb.MSDynamicsCRM:
                    return Properties.Resources.MsDynamics16;
                case SourceDb.XML:
                    return Properties.Resources.c_xml_16;
                case SourceDb.SugarCrm:
                    return Properties.Resources.c_sugarcrm_16;
                case SourceDb.PostgreSql:
                    return Properties.Resources.c_postgresql_16;
                case SourceDb.Email:
                    return Properties.Resources.c_email_16;
                case SourceDb.Teradata:
                    return Properties.Resources.c_teradata_16;
                case SourceDb.SavedTable:
                    return Properties.Resources.copy;
                default:
                    return GetImageFromResources(IconOdbc);
            }
        }

        /// <summary>
        /// Large counterpart of GetIconForSource with the same set of cases. The two text-file
        /// types come from the DevExpress image cache and the rest from Properties.Resources, with
        /// odbc_32 as the default. SavedTable returns the same copy image it uses for its small
        /// icon.
        /// </summary>
        private Image GetLargeIconForSource(SourceDb source)
        {
            switch (source)
            {
                case SourceDb.TextDelimited:
                    return GetImageFromDxRepository(IconTextDelimitedLarge);
                case SourceDb.Db2AS400:
                    return Properties.Resources.ibm_db2_32;
                case SourceDb.Dbf:
                    return Properties.Resources.dbase_32;
                case SourceDb.Excel97:
                    return Properties.Resources.excel_32;
                case SourceDb.Excel2007:
                    return Properties.Resources.excel2007_32;
                case SourceDb.FixedWidth:
                    return GetImageFromDxRepository(IconFixedWidthLarge);
                case SourceDb.MySql:
                    return Properties.Resources.mysql_32;
                case SourceDb.Teradata:
                    return Properties.Resources.teradata_32;
                case SourceDb.Odbc:
                    return Properties.Resources.odbc_32;
                case SourceDb.Ole:
                    return Properties.Resources.ole_db_32;
                case SourceDb.Oracle:
                    return Properties.Resources.oracle_32;
                case SourceDb.Salesforce:
                    return Properties.Resources.Salesforce32;
                case SourceDb.Sql:
                    return Properties.Resources.sqlserver_32;
                case SourceDb.tableau2:
                    return Properties.Resources.tableau_32;
                case SourceDb.Json:
                    return Properties.Resources.json_32;
                case SourceDb.Hbase:
                    return Properties.Resources.hbase_32;
                case SourceDb.MongoDb:
                    return Properties.Resources.mongodb_32;
                case SourceDb.Mdb:
                    return Properties.Resources.access_32;
                case SourceDb.Facebook:
                    return Properties.Resources.facebook_32;
                case SourceDb.Twitter:
                    return Properties.Resources.twitter_32;
                case SourceDb.MSDynamicsCRM:   
                    return Properties.Resources.MsDynamics32;
                case SourceDb.XML:
                    return Properties.Resources.xml_32;
                case SourceDb.SugarCrm:
                    return Properties.Resources.sugarcrm_32;
                case SourceDb.PostgreSql:
                    return Properties.Resources.postgresql_32;
                case SourceDb.Email:
                    return Properties.Resources.email_32;
                case SourceDb.SavedTable:
                    return Properties.Resources.copy;
                default:
                    return Properties.Resources.odbc_32;
            }
        }

        /// <summary>
        /// Looks up the image by its path in the shared default DevExpress image cache.
        /// </summary>
        private Image GetImageFromDxRepository(string imagePath)
        {
            return DevExpress.Images.ImageResourceCache.Default.GetImage(imagePath);
        }

        /// <summary>
        /// The null-conditional call means a raise with no subscribers does nothing. Each raise
        /// builds a new AddSourceEventArgs for the given type.
        /// </summary>
        protected virtual void OnAddSourceClick(SourceDb sourceType)
        {
            AddSourceClick?.Invoke(this, new AddSourceEventArgs(sourceType));
        }
    }
}
