/*
 * A dialog that lists a project's input data sources in a grid and marks in color those that are
 * missing, cannot connect, or whose columns differ from what the project stored, and lets the user
 * point a row at a new source. Setting SelectedProjectFullName builds one summary per source in
 * _dsInfo and calls RefreshTable, which reloads _projectInputConfigurations from the project file
 * and binds it to the grid. Both arrays are read with the same grid row handle, so their order
 * must match. The "..." button runs UpdateDataSource for the focused row, which picks a new
 * reader, reimports, compares columns and writes the configuration back to the project file.
 */
namespace gardelio.Project
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml;
    using ConnectorsGUI;
    using gardelio.DataSources.Helpers;
    using gardelio.DataSourcesGUI.Helpers;
    using Data;
    using DevExpress.XtraEditors;
    using Forms;
    using XtraGridHelper;
    using Matching.Project;

    public partial class ProjectFilesExistanceForm : OkCancelForm
	{
		/// <summary>
		/// Reloaded from the project file on every RefreshTable and bound to the grid; entries are
		/// read and replaced by row index.
		/// </summary>
		private ProjectInputConfigurations _projectInputConfigurations;
		private ProjectInfo _projectInfo;
		/// <summary>
		/// Per-source summaries built when SelectedProjectFullName is set; null before that, which
		/// is why FormClosing reads it through a null check.
		/// </summary>
		private ShortInfoAboutDataSource[] _dsInfo;
		private string _selectedProjectFullName;
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ProjectFilesExistanceForm));
		
		/// <summary>
		/// Passed as the disabled types to SourceTypeSelectorDialog when the underlying type of a
		/// Filter source has to be chosen again.
		/// </summary>
		private static readonly IEnumerable<SourceDb> _sourcesToDisable = new [] { SourceDb.DB2, SourceDb.Filter };

        /// <summary>
        /// Write-only; on a successful load it summarises each data source in order and refreshes
        /// the grid, and on failure it disposes the loaded info and leaves the current summaries
        /// and grid as they were.
        /// </summary>
        public string SelectedProjectFullName
		{
			set
			{
				_selectedProjectFullName = value;
				var prInfo = new ProjectInfo();
				if (prInfo.LoadInfoSimple(_selectedProjectFullName, false))
				{
					_dsInfo = new ShortInfoAboutDataSource[prInfo.DataSourceCount];
					for (int i = 0; i < prInfo.DataSourceCount; i++)
						_dsInfo[i] = ExtractInfoFromDataSourceInfo(prInfo[i]);
					RefreshTable();
				}
				else
					prInfo.Dispose();
			}
		}

		/// <summary>
		/// Upper-cased table names of imported sources, filled by FillTableNamesList and checked by
		/// GetAvailableName.
		/// </summary>
		List<string> _tableNames = new List<string>();
		public ProjectFilesExistanceForm(ProjectInfo projectInfo)
		{
			InitializeComponent();
			_projectInfo = projectInfo;
			Log.Info("ProjectFilesExistanceForm created");
		}

		/// <summary>
		/// Only fields marked Included are collected, so ColumnNames stays null when none is
		/// included, and CheckColumns then reports a mismatch.
		/// </summary>
		private ShortInfoAboutDataSource ExtractInfoFromDataSourceInfo(DataSourceInfo dsi)
		{
			ShortInfoAboutDataSource si = new ShortInfoAboutDataSource();
			si.Name = dsi.Name;
			si.Path = dsi.DataPath;
		    si.TypeDb = Helpers.SourceDbHelper.GetDbTypeFromTypeIdentification(dsi.Reader.TypeIdentification);
		    si.Configuration = dsi.Reader.GetConfiguration();
			for (int i = 0; i < dsi.Reader.Fields.RecordCount; i++)
			{
				var field = dsi.Reader.Fields[i];
				if (!field.Included)
					continue;
				if (si.ColumnNames == null)
					si.ColumnNames = new List<string>();
				si.ColumnNames.Add(field.Name);
			}
			return si;
		}

		private void FillTableNamesList()
		{
			for (int i = 0; i < _projectInputConfigurations.RecordCount; i++)
			{
				if (_projectInputConfigurations[i].Imported)
					_tableNames.Add(_projectInputConfigurations[i].ReaderConfiguration.TableName.ToUpper());
			}
		}

		/// <summary>
		/// The ProjectInfo here only reads the configurations and is disposed at the end; an
		/// XmlException means the project file could not be parsed, so the user is told, the error
		/// is logged and the grid keeps its old data.
		/// </summary>
		private void RefreshTable()
		{
			using (ProjectInfo prInfo = new ProjectInfo())
			{
				try
				{
					_projectInputConfigurations = prInfo.GetDatasourceRederConfigurations(_selectedProjectFullName);
				}
				catch (XmlException ex)
				{
					string msgs = "The project has failed to open.\n\nThe file\n\n\t\"" + _selectedProjectFullName + "\"\n\nis corrupted.";
					XtraMessageBox.Show(msgs, "Opening Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Log.Error(@msgs + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
					return;
				}
				// The count is taken before rebinding so that the column setup (all read-only,
				// column 2 editable with a "..." button) runs only on the first refresh, when the
				// grid had no columns yet.
				int columnsCount = filesGridView.Columns.Count;
                filesGridControl.DataSource =  new VirtualListDynamic(_projectInputConfigurations);
                if (columnsCount == 0)
				{
					MiscRoutines.MakeColumnsReadOnly(filesGridView);
					MiscRoutines.MakeColumnEditable(filesGridView, 2);
					MiscRoutines.SetColumnAsButtonEdit(filesGridView, 2, "...", pathButtonEdit_OnButtonClick);
				}
					
				filesGridView.OptionsView.ColumnAutoWidth = false;
				filesGridView.BestFitColumns();
				FillTableNamesList();
				labelErrorMsg.Visible = true;
				// Red text when any source still needs redefining; otherwise blue if any summary
				// reports different columns, and empty if none does. Example: three sources that
				// all exist, one with a changed column list, give the blue message.
				if (_projectInputConfigurations.AllInputFilesOrImportedOrExist())
				{
					if (_dsInfo.Count(ds => !ds.AreColumnsSame) == 0)
						labelErrorMsg.Text = "";
					else
					{
						labelErrorMsg.ForeColor = Color.DeepSkyBlue;
						labelErrorMsg.Text = "One or more datasources have different columns from project file";
					}
				}
				else
				{
					labelErrorMsg.ForeColor = Color.Tomato;
					labelErrorMsg.Text = "One or more datasources need to be redefined";
				}
			}
		}

		/// <summary>
		/// Colors only the "File Name" cell: red for a critical source, or a non-imported one whose
		/// file is missing or cannot connect; blue when the columns differ; default otherwise. The
		/// red check runs first, so it wins over blue.
		/// </summary>
		private void filesGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			if (e.Column.FieldName != "File Name") return;
			var info = _projectInputConfigurations[e.RowHandle];
			if (info.Critical || (!info.Imported && (!info.FileExists || !info.CanConnect)))
			{
				e.Appearance.ForeColor = Color.Tomato;
			}
			else
			{
				if (_dsInfo[e.RowHandle].AreColumnsSame) return;
				e.Appearance.ForeColor = Color.DeepSkyBlue;
			}
		}

		/// <summary>
		/// Appends underscores until the upper-cased name is free, registers it, and returns the
		/// name in its own case with the same suffix. Example: with "ORDERS" and "ORDERS_" taken,
		/// "Orders" returns "Orders__".
		/// </summary>
		private string GetAvailableName(string tableName)
		{
			string cmpTableName = tableName.ToUpper();
			while (_tableNames.Contains(cmpTableName))
			{
				cmpTableName += "_";
				tableName += "_";
			}
			_tableNames.Add(cmpTableName);
			return tableName;
		}

		/// <summary>
		/// Loads the row's saved configuration into the Filter reader, adds the upper-cased names
		/// of fields not included in its original column settings to hiddenFieldNames, and then
		/// builds a reader for the underlying source. Returns null when the user cancels the type
		/// choice; otherwise the reader's OriginalConfiguration is replaced with the new reader's
		/// configuration.
		/// </summary>
		private IReader RedefineReaderForFilteredDataSource(IReader iReader, ref string fileName, int dataSourceIndex, ref HashSet<string> hiddenFieldNames)
		{
		    IReader redefinedReader = null;
		    var filteredReader = (VelviNex.Data.Data.DataLibraryWriter)iReader;
		    filteredReader.SetConfiguration(_dsInfo[dataSourceIndex].Configuration);
            var dataSourceInputInfo = new DataSourceInputInfo(filteredReader.OriginalConfiguration, string.Empty, string.Empty);
            Fields fields = new Fields();
            fields.LoadColumnsSettings(filteredReader.OriginalConfiguration.ColumnsSettings);
            for (int i = 0; i < fields.RecordCount; i++)
            {
                var name = fields[i]?.Name?.ToUpper();
                if (string.IsNullOrEmpty(name) || fields[i].Included)
                    continue;
                hiddenFieldNames.Add(name);
            }

		    // When the original configuration is reported as critical the user picks a type again,
		    // preselected as the stored type or CSV if it is missing or Filter; otherwise a reader
		    // is recreated from the stored configuration and its file name is reused.
		    if (dataSourceInputInfo.Critical)
		    {
		        using (var sourceTypeSelectorDialog = new SourceTypeSelectorDialog(_sourcesToDisable))
		        {
		            var sourceType = filteredReader.OriginalConfiguration?.DataSourceType ?? SourceDb.CSV;
                    sourceTypeSelectorDialog.SourceType = sourceType == SourceDb.Filter ? SourceDb.CSV : sourceType;
                    if (sourceTypeSelectorDialog.ShowDialog() == DialogResult.OK)
		            {
		                SourceDb dbType = sourceTypeSelectorDialog.SourceType;
                        filteredReader.OriginalConfiguration.DataSourceTypeDescription = dbType.ToString();
		                redefinedReader = IReaderHelper2.GetReader(null, dbType, ref fileName, MainForm.GlobalLookAndFeel);
		            }
		        }
		    }
		    else
		    {
		        redefinedReader = IReaderHelper.CreateReader(filteredReader.OriginalConfiguration);
		        redefinedReader.SetConfiguration(filteredReader.OriginalConfiguration);
                fileName = filteredReader.OriginalConfiguration.FileName;
            }
            //update reader configuration
		    if (redefinedReader != null)
		    {
                filteredReader.OriginalConfiguration = redefinedReader.GetConfiguration();
		    }

            return redefinedReader;
		}
		
        /// <summary>
        /// The OK/Cancel panel is disabled while the update is awaited so the dialog buttons cannot
        /// be used mid-update; DoEvents lets the hidden error label repaint first. The grid is
        /// refreshed afterwards whatever the outcome.
        /// </summary>
        private async void pathButtonEdit_OnButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!MiscRoutines.IsDataRowHandle(filesGridView.FocusedRowHandle))
                return;
            labelErrorMsg.Visible = false;
            Application.DoEvents();
            okCancelPanelControl.Enabled = false;
            var tag = filesGridView.FocusedRowHandle;
            await UpdateDataSource(tag);
            okCancelPanelControl.Enabled = true;
            RefreshTable();
        }

	    /// <summary>
	    /// Asks the user for a new source of the row's type; a null reader or a declined table
	    /// selection leaves everything unchanged. For a Filter source the reader is first rebuilt
	    /// for the underlying source, and originalReader keeps the filter reader so its filter
	    /// string can be applied after import.
	    /// </summary>
	    private async Task UpdateDataSource(int dataSourceIndex)
	    {
	        string fileName = string.Empty;
	        SourceDb sourceType = _dsInfo[dataSourceIndex].TypeDb;
	        IReader iReader = IReaderHelper2.GetReader(null, sourceType, ref fileName, MainForm.GlobalLookAndFeel);
            var originalReader = iReader;
            HashSet<string> hiddenFieldNames = new HashSet<string>();
            if (iReader != null)
            {
                if (sourceType == SourceDb.Filter)
                    iReader = RedefineReaderForFilteredDataSource(iReader, ref fileName, dataSourceIndex, ref hiddenFieldNames);

                if (IReaderHelper2.SelectTableAndEditSql(iReader, fileName))
                {
                    //remember settings, fileName, type of DB
                    var readerConfig = iReader.GetConfiguration();
                    var configToBeChanged = _projectInputConfigurations[dataSourceIndex].ReaderConfiguration;
                    Log.Info(
                        $"Update source {dataSourceIndex}: {configToBeChanged.OriginalTableName}" +
                        " / " + configToBeChanged.TableName + " /" + configToBeChanged.TableAlias + " --> " +
                        readerConfig.OriginalTableName + " / " + readerConfig.TableName + " /" +
                        readerConfig.TableAlias + " ");
                    // The project's table name and alias are kept; only the file and connection
                    // settings come from the new selection.
                    readerConfig.TableName = configToBeChanged.TableName;
                    readerConfig.TableAlias = configToBeChanged.TableAlias;
                    readerConfig.FileName = fileName;
                    //update reader
                    iReader.SetConfiguration(readerConfig);
                    //Hide Fields For Filtered source
                    if (sourceType == SourceDb.Filter)
                        HideFieldsForFilteredSource(iReader, hiddenFieldNames);

                    //Import with updated reader connection
                    DataSources.UtilityClasses.DataSourceInfoOrError dsInfo =
                        await DataSourceImportHelper.ChooseRenameFieldsImpotData(_projectInfo, iReader);
                    //remember updated settings, fileName, type of DB
                    readerConfig = iReader.GetConfiguration();
                    // Non-filter sources store the new configuration right after import; Filter
                    // sources store theirs only after the filter is applied, with an empty file
                    // name.
                    if (sourceType != SourceDb.Filter)
                    {
                        _projectInputConfigurations[dataSourceIndex].ReaderConfiguration = readerConfig;
                        _projectInputConfigurations[dataSourceIndex].ReaderConfiguration.FileName = fileName;
                    }

                    if (dsInfo?.DataSourceInfo != null && string.IsNullOrEmpty(dsInfo.Error))
                    {
                        //if source type filtered here we need apply filter on result table
                        if (sourceType == SourceDb.Filter)
                        {
                            var filteredReader = (VelviNex.Data.Data.DataLibraryWriter)originalReader;
                            //update original configuration
                            filteredReader.OriginalConfiguration = iReader.GetConfiguration();
                            // Applies the saved filter string to the imported table; if it reports
                            // an error or no table, the unfiltered table is kept.
                            var result = await
                                FilteredSourceImportHelper.ApplyFilterToSource(dsInfo.DataSourceInfo.InputTable,
                                    filteredReader.FilterString,
                                    _projectInfo.DataPath,
                                    _projectInfo.UncompleteDataPath);
                            if (string.IsNullOrEmpty(result.Error) && result.Table != null)
                                dsInfo.DataSourceInfo.InputTable = result.Table;
                            //remove Exclude Fields
                            readerConfig = filteredReader.GetConfiguration();
                            // The filtered source becomes the reader of the imported info, so the
                            // project stores it as a filter over the new table.
                            var filteredSource = new FilteredSource(dsInfo.DataSourceInfo.InputTable,
                                filteredReader.OriginalConfiguration, filteredReader.FilterString);
                            dsInfo.DataSourceInfo.Reader = filteredSource;
                            fileName = String.Empty;
                            _projectInputConfigurations[dataSourceIndex].ReaderConfiguration = readerConfig;
                            _projectInputConfigurations[dataSourceIndex].ReaderConfiguration.FileName = fileName;
                        }

                        // Compares the reimported columns with the stored summary, which updates
                        // AreColumnsSame for the grid colors and the closing check, then writes
                        // the source and all configurations to the project file.
                        ShortInfoAboutDataSource si = ExtractInfoFromDataSourceInfo(dsInfo.DataSourceInfo);
                        _dsInfo[dataSourceIndex].CheckColumns(si);
                        filesGridView.RefreshData();
                        Application.DoEvents();
                        _projectInfo.UpdateDatasourceRederConfigurations(dsInfo.DataSourceInfo, dataSourceIndex,
                            _projectInputConfigurations, _selectedProjectFullName);
                        // The imported info is disposed after it has been written to the project.
                        dsInfo.DataSourceInfo.Dispose();
                    }
                    else if (!string.IsNullOrEmpty(dsInfo.Error))
                    {
                        XtraMessageBox.Show(dsInfo.Error, "", MessageBoxButtons.OK);
                        Log.Error("Error happened when updated source: " + dsInfo.Error);
                    }
                    else
                    {
                        string msg = "Data source was not read. Error messages were not gotten.";
                        XtraMessageBox.Show(msg, "Information", MessageBoxButtons.OK);
                        Log.Error("Error happened when updated source: " + msg);
                    }

                    // Reached on every outcome after a table was selected.
                    iReader.Disconnect();
                }
            }
        }

        /// <summary>
        /// Names are compared upper-cased because the set holds upper-cased names; matching fields
        /// get Included=false, and the others are left as they are.
        /// </summary>
        void HideFieldsForFilteredSource(IReader reader, HashSet<string> fieldsToExclude)
        {
            if (reader != null)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var field = reader.Fields[i];
                    if (field == null)
                        continue;
                    //exclude with setting Included=false
                    if (fieldsToExclude.Contains(field.Name?.ToUpper()))
                        field.Included = false;
                }
            }
        }

        private void refreshSimpleButton_Click(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// With no summaries yet the count is zero and the form closes; otherwise OK lets it close
        /// and Cancel keeps it open for further changes.
        /// </summary>
        private void ProjectFilesExistanceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            int numOfDifferentColumns = _dsInfo?.Count(ds => !ds.AreColumnsSame) ?? 0;
            if (numOfDifferentColumns > 0)
            {
                string msgs = "One or more data sources have different columns from project file." +
                              Environment.NewLine + "It can damage project settings." + Environment.NewLine + Environment.NewLine +
                              "If you press 'OK' these sources will be loaded into project." + Environment.NewLine + 
                              "If you press 'Cancel' you will return to the form and will be able to make changes";
                if (DialogResult.OK == XtraMessageBox.Show(msgs, "Warning", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning))
                    e.Cancel = false;
                else
                    e.Cancel = true;
            }
            else
                e.Cancel = false;
        }
    }
}
