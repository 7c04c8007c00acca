/*
 * Turns a command line into the settings for one project run: the project file, the export format,
 * a destination file or connection string, a table name and several on/off switches. The
 * constructor sets defaults, and ParseArgs checks the arguments and overwrites those defaults.
 * ParseArgs then works out whether the export is file based, fills in a missing file name and
 * stores the ReaderConfiguration of a reader built from the final values. The read-only properties
 * expose the result, so callers should read them only after ParseArgs returns true.
 * ShowHelpMessage prints usage and uses the same IsExportSupported whitelist as ParseArgs.
 */
using gardelio.Data;
using System;
using System.IO;
using System.Linq;

namespace gardelio.SchedulerNamespace
{
    public class ProjectRunParameters
    {
        private string _projectFileName;
        private string _connectionString;
        private string _fileName;
        private string _tableName;

        private bool _forceReloadSources;
        /// <summary>
        /// Starts true so that, before any parsing, IsDbBased reads false; ParseArgs recomputes it
        /// from the chosen export format.
        /// </summary>
        private bool _isFileBased;
        private bool _exportMatchedData;
        private bool _exportFormattedData;
        private bool _exportCleanedData;
        private bool _bulkCopy;

        private const SourceDb DefaultExportFormat = SourceDb.CSV;
        private SourceDb _exportFormat;

        /// <summary>
        /// Holds an empty configuration until a successful ParseArgs replaces it with the one taken
        /// from the export reader.
        /// </summary>
        private ReaderConfiguration _readerConfiguration;

        /// <summary>
        /// These defaults differ from ParseArgs, which switches off the three export flags again
        /// and leaves them off unless -em, -et or -ef is given.
        /// </summary>
        public ProjectRunParameters()
        {
            _exportFormat = SourceDb.CSV;
            _exportCleanedData = true;
            _exportFormattedData = true;
            _exportMatchedData = true;
            _forceReloadSources = false;
            _bulkCopy = false;
            _isFileBased = true;

            _readerConfiguration = new ReaderConfiguration();
        }

        public string ProjectFileName { get { return _projectFileName; } }

        public string FileName { get { return _fileName; } }

        public string ConnectionString { get { return _connectionString; } }

        public string TableName { get { return _tableName; } }

        public bool IsFileBased { get { return _isFileBased; } }

        public bool IsDbBased { get { return !_isFileBased; } }

        public bool ForceReloadSources { get { return _forceReloadSources; } }

        public bool ExportMatchedData { get { return _exportMatchedData; } }

        public bool ExportFormattedData { get { return _exportFormattedData; } }

        public bool ExportCleanedData { get { return _exportCleanedData; } }

        public bool BulkCopy { get { return _bulkCopy; } }

        public ReaderConfiguration ReaderConfiguration { get { return _readerConfiguration; } }

        public SourceDb ExportFormat { get { return _exportFormat; } }

        /// <summary>
        /// Returns false with a message at the first problem. Fields assigned before that point
        /// keep their new values, so an object that failed to parse holds a mix of old and new
        /// settings.
        /// </summary>
        public bool ParseArgs(string[] args, out string errorExplanation)
        {
            bool res = true;
            errorExplanation = string.Empty;
            // Three items are the minimum because index 0 is never examined, and indices 1 and 2
            // must hold "-p" and the project path.
            if (args == null || args.Length < 3)
            {
                errorExplanation = "Too few arguments.";
                return false;
            }

            if (args[1] != "-p")
            {
                errorExplanation = "First argument should be -p.";
                return false;
            }

            _projectFileName = args[2];
            if (!File.Exists(_projectFileName))
            {
                errorExplanation = "Project file does not exist.";
                return false;
            }

            // Resets each setting an option can change before the optional arguments are read, so
            // a repeated call does not inherit earlier values.
            _exportFormat = DefaultExportFormat;
            // Default table name: a project path ending in "sales.dmeproj" gives "sales".
            _tableName = Path.GetFileNameWithoutExtension(_projectFileName);
            _fileName = string.Empty;
            _connectionString = string.Empty;
            _exportMatchedData = false;
            _exportCleanedData = false;
            _exportFormattedData = false;
            _forceReloadSources = false;

            // Options that take a value move idx by two and bare switches move it by one. If the
            // same option appears twice, the later value wins.
            int idx = 3;
            while (idx < args.Length)
            {
                if (args[idx] == "-o")
                {
                    // A value-taking option in the last position has nothing after it, so parsing
                    // stops here rather than reading past the array.
                    if (idx + 1 == args.Length)
                    {
                        errorExplanation = "Missed export format.";
                        return false;
                    }

                    SourceDb fmt;
                    // Matching ignores case, so "csv", "Csv" and " CSV " all give SourceDb.CSV. A
                    // numeric string also parses, and the IsExportSupported check below then
                    // decides whether that value is accepted.
                    if (!Enum.TryParse(args[idx + 1].Trim().ToUpper(), true, out fmt))
                    {
                        errorExplanation = "Incorrect output format.";
                        return false;
                    }

                    if (!IsExportSupported(fmt))
                    {
                        errorExplanation = string.Format("Export type \"{0}\" is not supported at this moment.", fmt);
                        return false;
                    }

                    _exportFormat = fmt;

                    idx += 2;
                }
                else if (args[idx] == "-f")
                {
                    if (idx + 1 == args.Length)
                    {
                        errorExplanation = "Missed export file name.";
                        return false;
                    }

                    string fn = args[idx + 1];
                    _fileName = fn;

                    idx += 2;
                }
                else if (args[idx] == "-c")
                {
                    if (idx + 1 == args.Length)
                    {
                        errorExplanation = "Missed connection string.";
                        return false;
                    }

                    string cs = args[idx + 1];
                    _connectionString = cs;

                    idx += 2;
                }
                else if (args[idx] == "-t")
                {
                    if (idx + 1 == args.Length)
                    {
                        errorExplanation = "Missed export table name.";
                        return false;
                    }

                    string nm = args[idx + 1];
                    _tableName = nm;

                    idx += 2;
                }
                else if (args[idx] == "-r")
                {
                    _forceReloadSources = true;
                    ++idx;
                }
                else if (args[idx] == "-em")
                {
                    _exportMatchedData = true;
                    ++idx;
                }
                else if (args[idx] == "-et")
                {
                    _exportCleanedData = true;
                    ++idx;
                }
                else if (args[idx] == "-ef")
                {
                    _exportFormattedData = true;
                    ++idx;
                }
                else if (args[idx] == "-bc")
                {
                    _bulkCopy = true;
                    ++idx;
                }
                else
                {
                    errorExplanation = "Incorrect command line argument: " + args[idx];
                    return false;
                }
            }

            // This runs after the loop because it depends on the final export format, whatever
            // order the options came in.
            _isFileBased = IReaderHelper.IsFileBased(ExportFormat);
            if (IsFileBased && string.IsNullOrEmpty(FileName))
            {
                string ext = IReaderHelper.GetFormatExtension(ExportFormat);
                // The trailing dot keeps dots inside the table name. With table name "a.b" and
                // extension "csv", "a.b." becomes "a.b.csv"; without the dot, Path.ChangeExtension
                // would give "a.csv".
                _fileName = Path.ChangeExtension(TableName + ".", ext);
            }

            // A database export has no default connection string, so leaving out -c is an error
            // here, while a file export always ends up with a file name.
            if (IsDbBased && string.IsNullOrEmpty(ConnectionString))
            {
                errorExplanation = "Incorrect connection string.";
                return false;
            }

            // The reader is built only to read its configuration. It is the last step, so it sees
            // the fully resolved format, connection string, file name and table name.
            var exportReader = IReaderHelper.GetReader(_exportFormat, _connectionString, _fileName, _tableName);
            _readerConfiguration = exportReader.GetConfiguration();

            // Every failure returns early, so reaching this line always means success.
            return res;
        }

        /// <summary>
        /// Static, and independent of any parsed state.
        /// </summary>
        public static void ShowHelpMessage()
        {
            Console.WriteLine("VelviNex Enterprise Server. (c) GardeLio 2017.");
            Console.WriteLine("Example of usage:");
            Console.WriteLine("VelviNexEnterprise.exe -p <ProjectName> -o <OutputFormat> -f <FileName> \n\t-c <ConnectionString> -t <TableName> [ -r -em -et -ef ]");
            Console.WriteLine();

            Console.WriteLine("\n  <ProjectName> - Full path to VelviNex Enterprise project you want to process (*.dmeproj)");

            Console.WriteLine("\n  <OutputFormat> - One of the next export format types:");
            // Lists only the formats that ParseArgs would accept, so the help text stays in step
            // with IsExportSupported; a format with other names is listed once.
            var exportTypes = Enum.GetValues(typeof(SourceDb)).Cast<gardelio.Data.SourceDb>().Distinct()
                .Where(et => IsExportSupported(et)).Select(et => Enum.GetName(typeof(SourceDb), et)).ToArray();

            // Always prints exactly three rows. Because (n + 3 - i) % 3 == 0 holds when n % 3 ==
            // i, row i gets items i, i+3, i+6 and so on. Consecutive formats therefore run down
            // each 20-character column: with seven formats, row 0 shows items 0, 3, 6, row 1 shows
            // 1, 4 and row 2 shows 2, 5.
            Enumerable.Range(0, 3).ToList().ForEach(i =>
            {
                Console.Write("\t");
                exportTypes.Where((t, n) => (n + (3 - i)) % 3 == 0).ToList()
                    .ForEach(s => Console.Write("{0,-20}", s));

                Console.WriteLine();
            });

            Console.WriteLine("\n  <FileName> - Output file name where you want to export your data. \n\t\tThis parameter is used for file based export only.");
            Console.WriteLine("\n  <ConnectionString> - Connection string to destination DB. \n\t\tIf you export data to DB, <FileName> parameter is ignored.");
            Console.WriteLine("\n  <TableName> - Table name for exported data. \n\t\tIt can be table name for DB, Sheet name for Excel, etc.");

            Console.WriteLine("\nOptional arguments:");
            Console.WriteLine("  -r - If this parameter is defined data source will be reloaded from source.");
            Console.WriteLine("  -em - Export matched data.");
            Console.WriteLine("  -et - Export transformed data.");
            Console.WriteLine("  -ef - Perform final export.");
            Console.WriteLine("");
        }

        /// <summary>
        /// A whitelist of eleven destinations. Any other SourceDb value, including a number that
        /// matches no named member, returns false.
        /// </summary>
        private static bool IsExportSupported(SourceDb exportDestination)
        {
            switch (exportDestination)
            {
                case SourceDb.CSV:
                case SourceDb.Excel:
                case SourceDb.Excel2007:
                case SourceDb.SQLServer:
                case SourceDb.Oracle:
                case SourceDb.MySQL:
                case SourceDb.Postgre:
                case SourceDb.SQLite:
                case SourceDb.InterSystemsCache:
                case SourceDb.FixedLength:
                case SourceDb.DB2:
                    return true;
            }

            return false;
        }
    }
}
