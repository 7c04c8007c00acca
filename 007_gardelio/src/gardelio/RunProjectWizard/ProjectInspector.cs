/*
 * Checks whether a project can run by repeating its early stages on scratch folders: it loads the
 * project specification, re-imports each data source, builds each source's standardization diagram
 * to learn its output columns, and then checks match definitions and mapped fields against those
 * columns. CheckCorrectness drives this sequence and folds every stage result into one with
 * RunProjectContoller.FindStricter, concatenating the messages. The standardized tables hold only
 * output column names, no records, and reach the match-definition stage through a dictionary keyed
 * by source name. Imported and schema tables are tracked and released by Dispose, so an instance
 * should be disposed after use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using gardelio.ApplicationSettings;
using gardelio.Data;
using VelviNex.Api.Specifications.Helpers;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Descriptors.DataSource;
using VelviNex.Project.Descriptors.MatchDefinition;
using VelviNex.Project.Helpers;
using gardelio.AddressVerification;
using gardelio.Data.DataTransformation;
using gardelio.IO;
using gardelio.Properties;
using Field = gardelio.Data.Field;

namespace gardelio.RunProjectWizard
{
    internal class ProjectInspector : IDisposable
    {
        #region Fields & Properties

        /// <summary>
        /// Receives each import while it is copied from the reader; the finished table is then
        /// moved to _dataPath.
        /// </summary>
        string _uncompletePath;
        private string _sourceTableName;

        /// <summary>
        /// Tables owned by this instance: each non-null import and each schema table. Dispose
        /// empties the list, disposing in reverse order.
        /// </summary>
        List<OnDriveTable> _tablesForDisposing = new List<OnDriveTable>();

        /// <summary>
        /// Passed to ReaderToVariableTableConvertor.Copy on every import.
        /// </summary>
        static int CNT = 20;

        private string _dataPath;
        private string _tempPath;
        private string _cassPath;
        private string _geoPath;

        readonly ProjectSpec _projSpec;

        /// <summary>
        /// Fixed at construction from the loaded specification; CheckCorrectness inspects indexes 0
        /// to DataSourceCount - 1.
        /// </summary>
        public int DataSourceCount { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The project file is loaded once here, and the data, uncomplete and temp folders are
        /// wiped and recreated, so anything already in them is lost. The CASS and geo paths are
        /// only stored for building diagrams.
        /// </summary>
        public ProjectInspector(string projectFileFullPath, string dataPath, string uncomplete, string tempPath, string cassPath, string geoPath)
        {
            _dataPath = dataPath;
            _uncompletePath = uncomplete;
            _tempPath = tempPath;
            _cassPath = cassPath;
            _geoPath = geoPath;
            _projSpec = new ProjectSpec();
            ProjectSpecHelper.LoadProject(_projSpec, projectFileFullPath);

            DataSourceCount = _projSpec.DataSource.DataSources.Count;

            CleanFolder(_dataPath);
            CleanFolder(_uncompletePath);
            CleanFolder(_tempPath);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Inspects project
        /// </summary>
        /// <param name="errorMsgs">Warnings.</param>
        /// <returns>Inspection result.</returns>
        public ResultOfStage CheckCorrectness(out string errorMsgs)
        {
            var res = ResultOfStage.Ok;
            errorMsgs = "";

            // Folders are wiped again at the start of each call, so tables from an earlier call
            // are removed before re-importing.
            CleanFolder(_dataPath);
            CleanFolder(_uncompletePath);
            CleanFolder(_tempPath);

            string error;
            // Too little space stops the inspection before any source is imported.
            if (!CheckFreeSpace(out error))
            {
                errorMsgs = error + @" Please clean hard drive. (Application settings contain the hard drive definitions)" + Environment.NewLine;
                return ResultOfStage.Fail;
            }

            var dict = new Dictionary<string, OnDriveTable>();
            // Per source: import, then standardization unless the import failed; only sources that
            // get through both are entered in dict, so the match checks see only them.
            for (int i = 0; i < DataSourceCount; i++)
            {
                string critical, warning;
                OnDriveTable schemeTable;
                var insRes = InspectSource(i, out schemeTable, out critical, out warning);
                res = RunProjectContoller.FindStricter(insRes, res);

                errorMsgs += critical;
                errorMsgs += warning;

                // A missing table without a Fail result, such as a null returned by the copy, is
                // turned into Fail here so standardization is skipped for this source.
                if (schemeTable == null)
                {
                    insRes = ResultOfStage.Fail;
                    errorMsgs += string.Format(Properties.Resources.RunProject_ProblemImportingSource, GetDataSourceName(i));
                    res = ResultOfStage.Fail;
                }

                if (insRes != ResultOfStage.Fail)
                {
                    OnDriveTable outputTable;
                    var stRes = InspectStandardization(i, schemeTable, out outputTable, out critical, out warning);
                    res = RunProjectContoller.FindStricter(res, stRes);

                    errorMsgs += critical;
                    errorMsgs += warning;

                    // Keys are GetDataSourceName(i), the stored TableName unchanged; two sources
                    // with the same name would make Dictionary.Add throw.
                    if (outputTable == null)
                    {
                        errorMsgs += string.Format(Properties.Resources.RunProject_ProblemStandardizeSource, GetDataSourceName(i));
                        res = ResultOfStage.Fail;
                    }
                    else
                        dict.Add(GetDataSourceName(i), outputTable);
                }
            }

            string errors;
            // The result of the match-definition check is combined into the returned result.
            res = RunProjectContoller.FindStricter(res, InspectMatchDefinitions(dict, out errors));

            errorMsgs += errors;

            return res;
        }

        public string GetDataSourceName(int dsIndex)
        {
            // With a null specification the count is -1; an ArgumentException is thrown only when
            // dsIndex is greater than the count.
            int cnt = _projSpec?.DataSource.DataSources.Count ?? -1;
            if (cnt < dsIndex)
                throw new ArgumentException(string.Format(Resources.RunProject_ProblemSourceIndex, dsIndex, cnt));
            return _projSpec.DataSource.DataSources[dsIndex].Configuration.TableName;
        }

        /// <summary>
        /// Checks free space on project hard drive.
        /// </summary>
        /// <returns></returns>
        private bool CheckFreeSpace(out string error)
        {
            error = "";
            // Drive roots are compared so the temp path is checked separately only when it lies on
            // another drive; with both under C:\ there is a single check.
            string dataPathDrive = Path.GetPathRoot(new FileInfo(_dataPath).FullName);
            double freeSpace;
            ulong w;
            // w and freeSpace come from the helper and are used only in the message.
            bool res = DriveSpaceHelper.IsMinSpaceOnDriveFree(_dataPath, out w, out freeSpace);

            if (!res)
                error = string.Format(Resources.RunProject_SpaceProblem, dataPathDrive, w, freeSpace) + Environment.NewLine;

            string tempDrive = Path.GetPathRoot(new FileInfo(_tempPath).FullName);
            if (!tempDrive.Equals(dataPathDrive))
            {
                bool res2 = DriveSpaceHelper.IsMinSpaceOnDriveFree(_tempPath, out w, out freeSpace);

                if (!res2)
                    error = string.Format(Resources.RunProject_SpaceProblem, tempDrive, w, freeSpace) + Environment.NewLine;
                // Both drives must pass for the method to return true.
                res &= res2;
            }

            return res;
        }

        /// <summary>
        /// Inspects match definitions.
        /// </summary>
        /// <param name="transformeds">Standardized tables created in inspection process.</param>
        /// <param name="errors">Warnings.</param>
        /// <returns></returns>
        public ResultOfStage InspectMatchDefinitions(Dictionary<string, OnDriveTable> transformeds
            , out string errors)
        {
            // Mapped fields can only raise a Warning, while definitions can also Fail; both
            // message sets are concatenated, mapped fields first.
            MatchDefinitionSpec matchDefinitionSpec = _projSpec.MatchDefinition;

            string err;
            var mappedFieldsResult = InspectMappedFields(matchDefinitionSpec.MappedFields.MappedFields, transformeds, out err);

            string err2;
            var definitionsResult = InspectDefenitions(matchDefinitionSpec.Definitions.Definitions, transformeds, out err2);

            errors = err + err2;
            return RunProjectContoller.FindStricter(mappedFieldsResult, definitionsResult);
        }

        private ResultOfStage InspectDefenitions(List<DefinitionSpec> defs
            , Dictionary<string, OnDriveTable> transformeds
            , out string errors)
        {
            var res = ResultOfStage.Ok;
            errors = "";

            int outnum = 0;
            int count = 0;
            // outnum is the 1-based definition number used in messages; count totals criteria
            // across all definitions.
            foreach (DefinitionSpec ds in defs)
            {
                outnum++;
                foreach (MatchCriteriaSpec cr in ds.MatchCriteriaList)
                {
                    // Each criterion starts from the full list of standardized sources and crosses
                    // off those it references; whatever remains is a source the criterion leaves
                    // out.
                    var tableNamesOfDefenitions = transformeds.Select(t => t.Key).ToList();
                    count++;
                    foreach (var tableField in cr.TableFieldDictionary)
                    {
                        // Table keys are lowercased before lookup and removal, while dict keys and
                        // the remaining-name list keep the source names as stored.
                        string tableName = tableField.Key.ToLower();
                        string fieldName = tableField.Value;
                        if (transformeds.ContainsKey(tableName))
                        {
                            if (!transformeds[tableName].GetColumnNames().Contains(fieldName))
                                errors += string.Format(Resources.RunProject_ProblemDefinitionField, outnum, fieldName, tableName) + Environment.NewLine;
                        }
                        else
                            errors += string.Format(Resources.RunProject_ProblemDefinitionExtraField, outnum, tableName) + Environment.NewLine;

                        tableNamesOfDefenitions.Remove(tableName);
                    }
                    // For example, with sources a, b and c and a criterion naming a and b, "[c]"
                    // is reported and the result becomes Fail.
                    if (tableNamesOfDefenitions.Count > 0)
                    {
                        string abs = " [" + string.Join(", ", tableNamesOfDefenitions) + "] ";
                        errors += string.Format(Resources.RunProject_ProblemDefinitionAbsentField, outnum, abs) + Environment.NewLine;
                        res = ResultOfStage.Fail;
                    }
                }
            }

            // Any message, even one only about an unknown table or field, is combined with Warning
            // through FindStricter.
            if (!string.IsNullOrEmpty(errors))
                res = RunProjectContoller.FindStricter(res, ResultOfStage.Warning);
            // With no criteria in any definition the stage is set to Fail directly, whatever else
            // was found.
            if (count == 0)
            {
                res = ResultOfStage.Fail;
                errors += string.Format(Resources.RunProject_ProblemAbsentAnyMatchCriteria) + Environment.NewLine;
            }

            return res;
        }

        private ResultOfStage InspectMappedFields(List<MappedFieldSpec> mapfields
             , Dictionary<string, OnDriveTable> transformeds
             , out string errors)
        {
            var res = ResultOfStage.Ok;
            errors = "";

            int outnum = 0;
            foreach (MappedFieldSpec mf in mapfields)
            {
                outnum++;
                // Entries with Include off are skipped entirely; a blank field name skips the
                // column check, but its table must still be among the standardized sources.
                if (mf.Include)
                    foreach (var tableField in mf.MappedFields)
                    {
                        string tableName = tableField.Key.ToLower();
                        string fieldName = tableField.Value;

                        if (transformeds.ContainsKey(tableName))
                        {
                            if (!string.IsNullOrEmpty(fieldName) && !transformeds[tableName].GetColumnNames().Contains(fieldName))
                                errors += string.Format(Resources.RunProject_ProblemMatchCriteriaWithField, outnum, fieldName, tableName) + Environment.NewLine;
                        }
                        else
                        {
                            errors += string.Format(Resources.RunProject_ProblemMatchCriteriaWithTable, outnum, tableName) + Environment.NewLine;
                        }
                    }
            }

            // Problems found here lead to Warning, never Fail.
            if (!string.IsNullOrEmpty(errors))
                res = ResultOfStage.Warning;

            return res;
        }

        /// <summary>
        /// Inspects data source.
        /// </summary>
        /// <param name="datasourceIndex">Index of data source</param>
        /// <param name="inputTable">Imported table</param>
        /// <param name="critical">Critical errors</param>
        /// <param name="warning">Warnings</param>
        /// <returns></returns>
        public ResultOfStage InspectSource(int datasourceIndex, out OnDriveTable inputTable, out string critical, out string warning)
        {
            var res = ResultOfStage.Ok;
            critical = "";
            warning = "";

            inputTable = null;

            var dataSource = _projSpec.DataSource.DataSources[datasourceIndex];
            var cfgSpec = dataSource.Configuration;

            var tableName = cfgSpec.TableName;

            // The branch is chosen by comparing the stored type description with SourceDb enum
            // names: Filtered loads the earlier imported files and ends in Warning, or Fail if
            // they cannot be opened; Email always fails; every other type is imported again.
            if (dataSource.Configuration.DataSourceTypeDescription.Equals(SourceDb.Filtered.ToString()))
            {
                try
                {
                    inputTable = new OnDriveTable(dataSource.ImportedDataFilesPath, dataSource.ImportedDataFileNameBase);
                    warning += "Can't refresh filtered source:'" + tableName + "'";
                    res = ResultOfStage.Warning;
                }
                catch
                {
                    res = ResultOfStage.Fail;
                    critical += "Can't load filtered source:'" + tableName + "'";
                }
            }
            else if (dataSource.Configuration.DataSourceTypeDescription.Equals(SourceDb.Email.ToString()))
            {
                res = ResultOfStage.Fail;
                critical += "Can't refresh email source:'" + tableName + "'";
            }
            else
            {
                List<Field> oldFields;
                // oldFields are the fields recorded in the project for this source; they are
                // compared with what the source delivers now.
                var readConfiguration = SpecificationHelper.BuildReaderConfiguration(cfgSpec, out oldFields);
                try
                {
                    // Import
                    List<Field> newFields;
                    // critical is overwritten here with the copy's error text.
                    inputTable = GetOnDriveTable(readConfiguration, out newFields, out critical);

                    // Subtract compares names case-insensitively; for example, stored {Name, Zip}
                    // against current {name, City} gives missing Zip and additional City, and each
                    // difference is only a warning.
                    var missing = Subtract(oldFields, newFields);
                    if (missing.Count > 0)
                        warning += string.Format(Properties.Resources.RunProject_ProblemField, tableName) + Environment.NewLine
                            + "[ " + string.Join(", ", missing.Select(f => f.Name)) + " ] " + Environment.NewLine;

                    var additional = Subtract(newFields, oldFields);
                    if (additional.Count > 0)
                        warning += string.Format(Properties.Resources.RunProject_ProblemFieldInSource, tableName) + " " + Environment.NewLine +
                                   "[ " + string.Join(", ", additional.Select(f => f.Name)) + " ] " + Environment.NewLine;
                }
                catch (Exception e2)
                {
                    // Any exception during import or comparison fails the source, with its message
                    // and stack trace added to critical.
                    res = ResultOfStage.Fail;
                    critical += Environment.NewLine + e2.Message + Environment.NewLine + e2.StackTrace;
                }
            }

            return res;
        }

        /// <summary>
        /// Inspects data source standardization.
        /// </summary>
        /// <param name="datasourceIndex">Index of data source</param>
        /// <param name="inputTable">Imported table</param>
        /// <param name="transformed">Table with output fields of sandardization but without data</param>
        /// <param name="critical">Critical errors</param>
        /// <param name="warning">Warnings</param>
        /// <returns></returns>
        public ResultOfStage InspectStandardization(int datasourceIndex, OnDriveTable inputTable, out OnDriveTable transformed, out string critical, out string warning)
        {
            var res = ResultOfStage.Ok;
            transformed = null;
            critical = "";
            warning = "";
            try
            {
                var ds = _projSpec.DataSource.DataSources[datasourceIndex];
                // Rules are checked against the fields present in the imported table; a rule for
                // an absent field is reported only when CheckColumnTransformationIsActive finds it
                // would do something.
                var colTransList = SpecificationHelper.BuildColumnTransformationList(ds.StandardizedInfo, _tempPath);

                var fieldNames = inputTable.GetColumnNames();
                for (int i = 0; i < colTransList.Count; i++)
                {
                    string fieldName = colTransList[i].FieldName;
                    if (!string.IsNullOrEmpty(fieldName))
                    {
                        if (fieldNames.Contains(fieldName))
                        {
                            string msg;
                            if (!CheckColumnTransformation(colTransList[i], out msg))
                                warning += string.Format(Properties.Resources.RunProject_ProblemTransformationDefinition, fieldName, msg) + " " + Environment.NewLine;
                        }
                        else if (CheckColumnTransformationIsActive(colTransList[i])) // warning
                            warning += string.Format(Properties.Resources.RunProject_ProblemExtraFieldInTransformation, fieldName) + " " + Environment.NewLine;
                    }
                }

                var mergeStorage = SpecificationHelper.BuildMergeBlockStorage(ds.MergingInfo);

                AddressVerificationSettings avSettings = null;
                // No address verification settings are passed, so the diagram is built without
                // them; only its outputs are used afterwards, to form the schema table.
                var diagram = CreateTransformationDiagram(_dataPath, _tempPath, _cassPath, _geoPath, ds.StandardizedInfo, ds.MergingInfo, inputTable, avSettings);
                transformed = CreateSchemeOfTransformedTable(diagram);

                // The imported table is disposed here once the diagram is built, so callers must
                // not use it after this call; on an exception these two lines are skipped.
                inputTable.Dispose();
                colTransList.Dispose();
            }
            catch (Exception e0)
            {
                // The message names the source by its index, not its name.
                critical += string.Format(Properties.Resources.RunProject_StandardizationException, datasourceIndex) + e0.Message + Environment.NewLine + e0.StackTrace + Environment.NewLine;
                res = ResultOfStage.Fail;
            }

            return res;
        }

        private TransformationDiagram CreateTransformationDiagram(string dataPath, string tempPath, string cassPath, string geoPath
            , ColumnTransformationsSpec standardizedSpec, MergeInfoSpec mergingSpec, OnDriveTable inputTable
            , AddressVerificationSettings avSettings = null)
        {
            // A separate rule list is built here from the same spec, independent of the one
            // InspectStandardization checks.
            var ctRules = SpecificationHelper.BuildColumnTransformationList(standardizedSpec, tempPath);

            var mergeStorage = SpecificationHelper.BuildMergeBlockStorage(mergingSpec);

            var diagram = SpecificationHelper.BuildTransformationDiagram(tempPath, cassPath, geoPath, App.Paths.ProperCaseStorage, ctRules, mergeStorage, inputTable, avSettings);
            // Outputs are created and the diagram prepared before the rule list is disposed.
            diagram.CreateOutputs();
            diagram.Prepare();
            ctRules.Dispose();
            return diagram;
        }

        private OnDriveTable CreateSchemeOfTransformedTable(TransformationDiagram diagram)
        {
            // A GUID suffix gives each schema table a unique name inside _dataPath; the table gets
            // one field per diagram output and no records, and is registered for Dispose.
            var res = new OnDriveTable(_dataPath, "Cleaned_" + Guid.NewGuid());

            _tablesForDisposing.Add(res);

            for (int i = 0; i < diagram.Outputs.Count; i++)
            {
                string name = diagram.Outputs[i].Name;
                res.AddField(name);
            }
            return res;
        }

        /// <summary>
        /// For each input record i, runs the diagram on that record and writes every output value
        /// into row i of the cleaned table under the output's name; the cleaned table is made
        /// writable first.
        /// </summary>
        private void Process(TransformationDiagram diagram, OnDriveTable inputTable, OnDriveTable cleanedTable)
        {
            int recordsCount = inputTable.RecordCount;

            cleanedTable.MakeWritable();

            for (int i = 0; i < recordsCount; i++)
            {
                diagram.Process(i);
                for (int j = 0; j < diagram.Outputs.Count; j++)
                {
                    string name = diagram.Outputs[j].Name;
                    object value = diagram.Outputs[j].Value;
                    cleanedTable.SetData(value, i, name);
                }
            }
        }

        private bool CheckColumnTransformationIsActive(ColumnTransformation ct)
        {
            // A rule counts as active if its Active flag is set, it copies the field, it uses
            // WordSmith, or it has a non-empty regular expression.
            return ct.Active || ct.CopyField || ct.UseWordSmith || !string.IsNullOrEmpty(ct.RegExSettings.Expression);
        }

        private bool CheckColumnTransformation(ColumnTransformation ct, out string msg)
        {
            // Only the WordSmith file is checked: when WordSmith is used and its file is missing,
            // the result is false and the message names the file.
            msg = "";
            bool res = true;
            if (ct.UseWordSmith)
            {
                string file = ct.WordSmithVisualizator.FileName;
                if (!File.Exists(file))
                {
                    res = false;
                    msg += string.Format(Properties.Resources.RunProject_WordsmithProblem, file);
                }
            }
            return res;
        }

        private List<Field> Subtract(List<Field> first, List<Field> second)
        {
            // names is a lazy query evaluated again for each item of first, giving a
            // case-insensitive set difference that keeps first's order.
            var names = second.Select(f => f.Name.ToLower());
            return first.Where(f => !names.Contains(f.Name.ToLower())).ToList();
        }

        /// <summary>
        /// Imports table with filter commands from settings.
        /// </summary>
        /// <param name="configuration">A configuration that require reader to import a table</param>
        /// <param name="newFields">New fields from source</param>
        /// <param name="error">log</param>
        /// <returns></returns>
        private OnDriveTable GetOnDriveTable(ReaderConfiguration configuration, out List<Field> newFields, out string error)
        {
            // The reader is configured and read, and its field list is captured before the data is
            // copied; Disconnect runs at the end only if no exception occurred.
            IReader reader = IReaderHelper.CreateReader(configuration);
            reader.SetConfiguration(configuration);

            reader.ReadTable(configuration, true);
            newFields = new List<Field>();

            for (int i = 0; i < reader.Fields.RecordCount; i++)
            {
                Field f = reader.Fields[i];
                newFields.Add(f);
            }

            var cts = new System.Threading.CancellationTokenSource();
            var token = cts.Token;
            // The copy writes into _uncompletePath under the source's original table name and
            // reports problems through error.
            var res = new ReaderToVariableTableConvertor().Copy(reader, _uncompletePath, configuration.OriginalTableName,
                out error, token, null, CNT, _sourceTableName);

            // A non-null result is registered for Dispose and moved to _dataPath; a null result is
            // returned as is, and CheckCorrectness reports it as an import problem.
            if (res != null)
                _tablesForDisposing.Add(res);

            // Move
            res?.Move(_dataPath);

            reader.Disconnect();
            return res;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Deletes the directory if it exists and creates it anew.
        /// </summary>
        private void CleanFolder(string path)
        {
            // Delete is recursive, so every file under the path is removed; these paths must hold
            // only this inspector's scratch data.
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            IOHelper.CreateDirectoryIfNotExist(path);
        }

        internal ResultOfStage CheckFinalResults(out string error)
        {
            var res = ResultOfStage.Ok;
            error = "";

            var final = _projSpec.FinalExportSettings;
            // A count mismatch is only a warning; for example, three sources with two datasets
            // included yields Warning, with the included count in the message.
            if (final.DataSetsToInclude.Count != DataSourceCount)
            {
                error += string.Format(Properties.Resources.RunProject_WarningFinalExport, final.DataSetsToInclude.Count) + Environment.NewLine;
                res = ResultOfStage.Warning;
            }

            return res;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Performs application defined tasks associated with freeing or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Iterating from the end and removing each table before disposing it leaves the list
            // empty, so a second Dispose does nothing.
            for (int i = _tablesForDisposing.Count - 1; i >= 0; i--)
            {
                var table = _tablesForDisposing[i];
                _tablesForDisposing.Remove(table);
                table.Dispose();
            }
        }

        #endregion
    }
}
