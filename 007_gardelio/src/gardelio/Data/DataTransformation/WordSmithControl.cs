/*
 * Builds and edits a word dictionary shown in a grid. Rows come from a tab-delimited file or from
 * words extracted out of one column of a data source, and the user edits them in place. The
 * WordSmithVisualizator property supplies the shared state: the VisualizationTable the grid shows,
 * plus the WordsToReplaceDictionary and NewColumnsDictionary rebuilt from each edited row. Set
 * that property, and for Refresh also DataSourceInfo and FieldName, before any button is used,
 * because the handlers use them directly. Long work runs through Task.Run while the bars are
 * hidden and a progress control reports. _saved and IsWordSmithChanged record unsaved edits and
 * changed settings for the host.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data.DataTransformation;
using log4net;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Threading;
using gardelio.Globalization;
using gardelio.Matching.Project;
using System.Diagnostics;
using System.Threading.Tasks;
using VelviNex.Core.Helpers;
using gardelio.Classes.UIAdaptation;
using gardelio.XtraGridHelper;

namespace gardelio.Data.DataTransformation
{
    public partial class WordSmithControl : XtraUserControl
    {
        /// <summary>
        /// False after a refresh or a grid edit; a finished load or a successful save sets it back
        /// to true.
        /// </summary>
        bool _saved = true;
        /// <summary>
        /// Valid priorities run from _highestPriority (1) to _lowestPriority (100); an unparsable
        /// or out-of-range value becomes _defaultPriority (5).
        /// </summary>
        int _lowestPriority = 100;
        int _highestPriority = 1;
        int _defaultPriority = 5;

        public WordSmithControl()
        {
            InitializeComponent();

            // Skipped when the process is the Visual Studio designer. At construction the
            // visualizator is still null, so the handler only logs.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                separatorsTextEdit_TextChanged(separatorsTextEdit, new System.EventArgs());
            }

            // Both dialogs open in the application's dictionaries folder.
            openFileDialog.InitialDirectory = App.Paths.Dictionaries;
            saveFileDialog.InitialDirectory = App.Paths.Dictionaries;
        }

        public bool Saved
        {
            get { return _saved; }
        }

        /// <summary>
        /// Convert.ToInt32 on the spin editor's decimal rounds to the nearest even integer (2.5
        /// gives 2) and throws OverflowException beyond the int range. Refresh reads this value
        /// once for every record.
        /// </summary>
        public int MaxWordCount
        {
            get
            {
                return Convert.ToInt32(wordsCountSpinEdit.Value);
            }
        }

        public WordSmithVisualizator WordSmithVisualizator
        {
            get
            {
                return wordSmithVisualizator;
            }
            // Assigning null only stores it. Otherwise the setter wires progress, binds the grid
            // if a table exists and copies the visualizator's settings into the editors. The
            // change handlers are attached only after the editors are filled, so filling them on
            // the first assignment does not write back into the visualizator.
            set
            {
                wordSmithVisualizator = value;
                if (value == null)
                {
                    return;
                }
                wordSmithVisualizator.OnInitializationProgress = progressUserControl.OnProgress;
                if (this.WordSmithVisualizator.VisualizationTable != null)
                {
                    assignDataSourceToGridControl();
                }

                // Copies the editor's current separator text into the new visualizator and sets
                // IsWordSmithChanged. The assignment from SeparatorChars below therefore puts the
                // editor's own text back.
                if (Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    separatorsTextEdit_TextChanged(separatorsTextEdit, new System.EventArgs());
                }   
                this.fileNameLabelControl.Text = wordSmithVisualizator.FileNameOnly;
                this.fileLabel.Visible = !String.IsNullOrEmpty(wordSmithVisualizator.FileNameOnly);
                this.wordsCountSpinEdit.Value = wordSmithVisualizator.MaxCount;
                this.separatorsTextEdit.Text = wordSmithVisualizator.SeparatorChars;
                // The check box is ticked only for the FLAG replacement type; unticking maps to
                // REPLACE in FlagColumnCheckEdit_CheckedChanged.
                this.flagColumnCheckEdit.Checked = (wordSmithVisualizator.ReplacementType == DataTransformation.WordSmith.ReplacementType.FLAG);
                this.flagColumnCheckEdit.CheckedChanged += new EventHandler(FlagColumnCheckEdit_CheckedChanged);
                this.separatorsTextEdit.TextChanged += new EventHandler(separatorsTextEdit_TextChanged);

                this.wordsCountSpinEdit.TextChanged += new EventHandler(wordsCountSpinEdit_TextChanged);
            }
        }

        #region callbacks

        /// <summary>
        /// Invoked with false by the status-bar refresh-data button; the host decides what false
        /// means.
        /// </summary>
        public delegate void OnWordSmithChangedDelegate(bool useLoadedData);
        public OnWordSmithChangedDelegate OnWordSmithChanged = null;
        #endregion
        #region props

        /// <summary>
        /// Set by loads, clears, refreshes, grid edits and setting changes; nothing in this class
        /// resets it.
        /// </summary>
        public bool IsWordSmithChanged { get => _isWordSmithChanged; set => _isWordSmithChanged = value; }
        /// <summary>
        /// True only while the Refresh background task runs, including its cancellation path.
        /// </summary>
        public bool IsProcessRunning { get => _isProcessRunning; set => _isProcessRunning = value; }

        #endregion

        #region data

        private static readonly ILog Log = LogManager.GetLogger(typeof(WordSmithControl));

        /// <summary>
        /// Refresh uses FieldName to find the value column in DataSourceInfo.TransformedValuesTable
        /// and reads the records through DataSourceInfo.DiagramCreator.
        /// </summary>
        public DataSourceInfo DataSourceInfo = null;
        public string FieldName = null;
        private WordSmithVisualizator wordSmithVisualizator = null;
        private bool _isWordSmithChanged = false;
        private bool _isProcessRunning = false;
        #endregion


        /// <summary>
        /// Hiding both bars while work runs keeps their buttons from starting a second load or
        /// refresh; the panel and grid are only disabled.
        /// </summary>
        void EnableDisableControls(bool value)
        {
            this.topBar.Visible = value;            
            this.panelControl.Enabled = value;
            this.gridControl.Enabled = value;
            this.bottomBar.Visible = value;                  
        }

        /// <summary>
        /// A valid file is imported on a worker thread, then the grid is rebound and the file name
        /// shown. On an invalid file, the return still passes through finally, so the controls come
        /// back, but _saved and IsWordSmithChanged stay untouched. A cancellation clears
        /// everything. Any other error is logged and rethrown from this async void handler after
        /// finally has restored the controls.
        /// </summary>
        private async void loadBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "loadBarButtonItem");
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Log.Info("File for loading: " + openFileDialog.FileName);

                EnableDisableControls(false);
                try
                {
                    if (CheckDictionaryFile(openFileDialog.FileName))
                    {
                        progressUserControl.BeforeProgress(DataEvents.ProgressTypes.Determinate, 5);
                        // Task.Run with an async lambda awaits the inner task. The token only
                        // stops the start if it is already cancelled.
                        await Task.Run(() => importFromTabDelimitedFile(), DataEvents.CancellationToken);
                        assignDataSourceToGridControl();
                        gridView.DisplayRowsCountInFooter();
                        this.WordSmithVisualizator.FileName = openFileDialog.FileName;
                        this.fileNameLabelControl.Text = wordSmithVisualizator.FileNameOnly;
                        this.fileLabel.Visible = !String.IsNullOrEmpty(wordSmithVisualizator.FileNameOnly);
                    }
                    else
                    {
                        XtraMessageBox.Show("Please, select valid Wordsmith file", "Error!");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    if (DataEvents.CancellationToken.IsCancellationRequested || ex is OperationCanceledException)
                    {
                        Log.Info("Loading was canceled");
                        // The clear handler ignores its sender and arguments, so nulls are enough
                        // here.
                        clearBarButtonItem_ItemClick(null, null);
                    }
                    else
                    {
                        Log.Error(ex.Message + " " + ex.StackTrace);
                        throw;
                    }
                }
                finally
                {
                    progressUserControl.AfterProgress();
                    // Pumps pending window messages before the bars and grid are turned back on.
                    System.Windows.Forms.Application.DoEvents();
                    EnableDisableControls(true);
                }

                _saved = true;
                IsWordSmithChanged = true;
                Log.Info("Loading was finished");
            }
            else
            {
                Log.Info("File for loading was not choosed");
            }
        }

        /// <summary>
        /// Returns true only when the file exists and its first line, split on tabs, has more than
        /// five fields. "a\tb\tc\td\te\tf" gives 6 and passes; five fields, an empty first line or
        /// any read error gives false.
        /// </summary>
        bool CheckDictionaryFile(string filename)
        {
            bool result = false;

            FileInfo fi = new FileInfo(filename);
            if (fi.Exists)
            {
                try
                {
                    using (System.IO.StreamReader sr = new StreamReader(filename))
                    {
                        string line = sr.ReadLine();
                        if (!String.IsNullOrEmpty(line))
                        {
                            if (line.Split('\t').Length > 5)
                            {
                                result = true;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Has no await, so it runs synchronously inside the Task.Run. The visualizator returns the
        /// lines it could not import. If there are any, they are written to a new log file and the
        /// user is told its path. If writing fails, the exception is swallowed and no message is
        /// shown.
        /// </summary>
        private async Task importFromTabDelimitedFile()
        {
            string[] lines = this.WordSmithVisualizator.ImportFromTabDelimitedFile(openFileDialog.FileName);
            if (lines.Length > 0)
            {
                // The GUID keeps two error logs written in the same minute from overwriting each
                // other.
                string logFile = System.IO.Path.Combine(App.Paths.Logs, string.Format("WordsmithError.{0}.{1}.txt", DateTime.Now.ToString("MM-dd-yy.HH-mm"), Guid.NewGuid().ToString()));
                try
                {
                    using (System.IO.StreamWriter sw = new StreamWriter(logFile))
                    {
                        foreach (string line in lines)
                        {
                            sw.WriteLine(line);
                        }
                    }

                    XtraMessageBox.Show("The chosen file contains errors. Please see log file:" + Environment.NewLine + "'" + logFile + "'", "Warning!");
                }
                catch (System.Exception)
                {
                }
            }

        }

        private void saveBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "saveBarButtonItem");
            SaveWithDialog(false);           
        }

        private void saveModifiedOnlyBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "saveModifiedOnlyBarButtonItem");
            SaveWithDialog(true);          
        }

        /// <summary>
        /// Returns true only when the user confirms the dialog and the export succeeds. It returns
        /// false when there is no table, the dialog is cancelled or the export throws; the
        /// exception is shown and logged. Both branches call ExportToTabDelimitedFile with the same
        /// arguments and differ only in the source table. The modified-only table is disposed right
        /// after export.
        /// </summary>
        public bool SaveWithDialog(bool onlyModified)
        {
            bool result = false;
            if (this.WordSmithVisualizator.VisualizationTable == null)
            {
                string message = "No data for saving";
                XtraMessageBox.Show(message, "Warning!");
                Log.Debug(message);
                return false;
            }
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    if (onlyModified)
                    {
                        using (OnDriveTable temp = this.WordSmithVisualizator.GetOnlyModifiedRecords())
                        {
                            temp.ExportToTabDelimitedFile(saveFileDialog.FileName, false, null, new List<string>() { DataTransformation.WordSmithVisualizator.Fields.WORDSFOUND.ToString() });
                        }
                    }
                    else
                    {
                        this.WordSmithVisualizator.VisualizationTable.ExportToTabDelimitedFile(saveFileDialog.FileName, false, null, new List<string>() { DataTransformation.WordSmithVisualizator.Fields.WORDSFOUND.ToString() });
                    }
                    // After saving, the control points at the written file, so the label shows the
                    // new name.
                    this.WordSmithVisualizator.FileName = saveFileDialog.FileName;
                    this.fileNameLabelControl.Text = wordSmithVisualizator.FileNameOnly;
                    this.fileLabel.Visible = !String.IsNullOrEmpty(wordSmithVisualizator.FileNameOnly);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(Globalization.Localizer.PopUps.Problem.Text + ":\n\n" + ex.Message);
                    Log.Error("Exception happened while saving dictionary: " + ex.Message + Environment.NewLine + ex.StackTrace);
                    return result;
                }
                
                _saved = true;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Refresh rebuilds the table from the data source. The grid is detached first, so it shows
        /// nothing while the table is cleared and refilled. Rebinding comes after finally, so if
        /// refresh throws, the controls are re-enabled but the grid stays empty. A cancelled
        /// refresh is swallowed inside refresh, so the grid is rebound to the cleared table and
        /// _saved becomes false.
        /// </summary>
        private async void refreshBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "refreshBarButtonItem");
            if (!gardelio.IO.IOHelper.CreateDirectoryIfNotExist(this.WordSmithVisualizator.TempDataPath))
            {
                XtraMessageBox.Show(gardelio.Properties.Resources.TempFolderIsAbsent);
                return;
            }

            IsProcessRunning = true;
            EnableDisableControls(false);
            gridControl.DataSource = null;
            progressUserControl.BeforeProgress(DataEvents.ProgressTypes.Determinate, 4);
            try
            {
                await Task.Run(() => refresh(), DataEvents.CancellationToken);
            }
            finally
            {
                progressUserControl.AfterProgress();
                EnableDisableControls(true);
                IsProcessRunning = false;
            }
            assignDataSourceToGridControl();
            _saved = false;
            IsWordSmithChanged = true;
            Log.Info("'Refresh' was finished");
        }

        /// <summary>
        /// Keeps the rows that hold user data, clears the table and adds every non-null value of
        /// the chosen column, split by the current separators and MaxWordCount. Initialize then
        /// receives the kept rows to merge back into the new word list. A cancellation clears the
        /// table and creates a fresh token so later operations are not cancelled at once. Other
        /// errors are logged and rethrown.
        /// </summary>
        async Task refresh()
        {          
            try
            {
                Dictionary<string, WordSmithVisualizator.RowInfo> nonEmptyRows = this.WordSmithVisualizator.GetNonEmptyRows();
                this.WordSmithVisualizator.Clear();

                int valueColumnIndex = gardelio.XtraGridHelper.IContainer2CoordsMapperHelper.GetColumnIndex(FieldName, DataSourceInfo.TransformedValuesTable);
                DiagramVariableTableHelper tableHelper = DataSourceInfo.DiagramCreator.DiagramVariableTableHelper;

                Log.Info("Start 'Extracting'...");
                for (int i = 0; i < tableHelper.RecordCount; i++)
                {
                    object data = tableHelper.GetData(i, valueColumnIndex);

                    if (data != null && data != DBNull.Value)
                    {
                        string value = Convert.ToString(data);
                        char[] separators = this.wordSmithVisualizator.SeparatorChars.ToCharArray();
                        this.WordSmithVisualizator.Add(value, this.MaxWordCount, ref separators);
                    }

                    // Progress is reported at records 0, 20000, 40000 and so on; 50000 records
                    // give three updates.
                    if (i % 20000 == 0)
                    {
                        this.progressUserControl.OnProgress(i, "Extracting words", "Records", "rec/sec", tableHelper.RecordCount);
                    }
                }
                Log.Info("'Extracting' was finished");
               
                this.WordSmithVisualizator.Initialize(nonEmptyRows);
            }
            catch (Exception ex)
            {
                if (DataEvents.CancellationToken.IsCancellationRequested)
                {
                    IsProcessRunning = false;
                    this.WordSmithVisualizator.Clear();
                    DataEvents.CreateNewCancelationToken();
                    Log.Info("'Refresh' was canceled");
                }
                else
                {                    
                    Log.Error("Exception happened when'Refresh' button was processing" + ex.Message + Environment.NewLine + ex.StackTrace);
                    throw;
                }
            }

          
        }

        /// <summary>
        /// Called after every change to the table. It wraps the table for the grid, makes column 0
        /// read-only, makes column 5 read-only without text selection, shows the row count and
        /// localizes the captions.
        /// </summary>
        private void assignDataSourceToGridControl()
        {
            gridControl.DataSource = new gardelio.XtraGridHelper.VirtualListDynamic(this.WordSmithVisualizator.VisualizationTable);
            gridView.MakeSingleColumnReadOnly(0);
            gridView.MakeSingleColumnReadOnlyWithoutTextSelection(5);

            gridView.DisplayRowsCountInFooter();
            LocalizeGridView();
        }

        private void LocalizeGridView()
        {
            GlobalizationGUI.LocalizerGui.LocalizeGridViewCaptions(gridView, Localizer.WordSmithVisualizator.Columns);
        }

        private void FlagColumnCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            LogHelper.UiEvent(Log, "CheckedChanged", "flagColumnCheckEdit" + string.Format(" (new value:'{0}'", flagColumnCheckEdit.Checked));
            if (this.WordSmithVisualizator != null)
            {
                this.WordSmithVisualizator.ReplacementType = flagColumnCheckEdit.Checked ? DataTransformation.WordSmith.ReplacementType.FLAG : DataTransformation.WordSmith.ReplacementType.REPLACE;
                IsWordSmithChanged = true;
            }
        }

        /// <summary>
        /// Stores the raw editor text; refresh turns it into a character array, so each character
        /// is a separate separator.
        /// </summary>
        private void separatorsTextEdit_TextChanged(object sender, EventArgs e)
        {
            LogHelper.UiEvent(Log, "TextChanged", "separatorsTextEdit (new value:'" + this.separatorsTextEdit.Text + "'");
            if (this.WordSmithVisualizator != null)
            {
                this.WordSmithVisualizator.SeparatorChars = this.separatorsTextEdit.Text;
                IsWordSmithChanged = true;
            }
        }

        /// <summary>
        /// A value beyond the int range is stored as int.MaxValue instead of failing.
        /// </summary>
        private void wordsCountSpinEdit_TextChanged(object sender, EventArgs e)
        {
            LogHelper.UiEvent(Log, "TextChanged", "wordsCountSpinEdit (new value:'" + this.wordsCountSpinEdit.Text + "'");
            if (this.WordSmithVisualizator != null)
            {
                try
                {
                    this.WordSmithVisualizator.MaxCount = Convert.ToInt32(this.wordsCountSpinEdit.Value);
                }
                catch (OverflowException)
                {
                    this.WordSmithVisualizator.MaxCount = int.MaxValue;
                }
                IsWordSmithChanged = true;
            }
        }

        /// <summary>
        /// Forwarding the in-progress value means the table and dictionaries follow each keystroke;
        /// the commit then runs the same handler again with the final value.
        /// </summary>
        private void gridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            gridView_CellValueChanged(sender, e);
        }

        /// <summary>
        /// Stops editing in the WORDSFOUND column by cancelling the editor before it opens.
        /// </summary>
        private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {           
            if (gridView.FocusedColumn.AbsoluteIndex == (int)WordSmithVisualizator.Fields.WORDSFOUND)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the edited cell into the table at the data-source row index, then rebuilds that
        /// row's ReplacingStep. Only an int, or a string that parses, is kept as a priority inside
        /// 1..100. "7" gives 7. "abc", 0, 150 or any other value type gives 5.
        /// </summary>
        private void gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (gardelio.XtraGridHelper.MiscRoutines.IsDataRowHandle(e.RowHandle))
            {
                LogHelper.UiEvent(Log, "CellValueChanged", "gridView" + " row: " + e.RowHandle.ToString() + " column: " + e.Column.AbsoluteIndex.ToString());
                _saved = false;
                IsWordSmithChanged = true;
                int rowIndex = gridView.GetDataSourceRowIndex(e.RowHandle);

                if (e.Column.AbsoluteIndex == (int)WordSmithVisualizator.Fields.PRIORITY)
                {
                    object priorityValue = e.Value;
                    int priority = _defaultPriority; // default value

                    if (priorityValue is int)  // if it is int
                    {
                        priority = (int)priorityValue;
                    }
                    else if (priorityValue is string)   //if it is string
                    {
                        int value;
                        if (int.TryParse((string)priorityValue, out value))
                        {
                            priority = value;
                        }
                        else
                        {
                            priority = _defaultPriority;
                        }
                    }
                    else
                    {
                        priority = _defaultPriority;
                    }
                    if (priority < _highestPriority || priority > _lowestPriority)   //check priority limits
                    {
                        priority = _defaultPriority;
                    }
                    this.WordSmithVisualizator.VisualizationTable.SetData(priority, rowIndex, e.Column.AbsoluteIndex);
                } 
                else
                {
                    // standard case - set data
                    this.WordSmithVisualizator.VisualizationTable.SetData(e.Value, rowIndex, e.Column.AbsoluteIndex);
                }

                // Rebuilt from the whole row, not just the edited cell. A missing replacement or
                // new column name becomes "", a non-int priority becomes 5 and a non-bool delete
                // flag becomes false.
                ReplacingStep replacingStep = new ReplacingStep();
                replacingStep.Words = (string)this.WordSmithVisualizator.VisualizationTable.GetData(rowIndex, 0);
                object replacement = this.WordSmithVisualizator.VisualizationTable.GetData(rowIndex, (int)DataTransformation.WordSmithVisualizator.Fields.REPLACEMENT);
                if (replacement == DBNull.Value || replacement == null)
                {
                    replacingStep.Replacement = "";
                }
                else
                {
                    replacingStep.Replacement = replacement.ToString();
                }
                object newColumnName = this.WordSmithVisualizator.VisualizationTable.GetData(rowIndex, (int)DataTransformation.WordSmithVisualizator.Fields.NEWCOLUMNNAME);
                if (newColumnName == DBNull.Value || newColumnName == null)
                {
                    replacingStep.NewColumnName = "";
                }
                else
                {
                    replacingStep.NewColumnName = newColumnName.ToString();
                }
                object priorityObj = this.WordSmithVisualizator.VisualizationTable.GetData(rowIndex, (int)DataTransformation.WordSmithVisualizator.Fields.PRIORITY);
                replacingStep.Priority = priorityObj is int ? (int)priorityObj : _defaultPriority;

                object toDelete = this.WordSmithVisualizator.VisualizationTable.GetData(rowIndex, (int)DataTransformation.WordSmithVisualizator.Fields.TODELETE);
                replacingStep.ToDelete = toDelete is bool ? (bool)toDelete : false;

                // Lowercasing makes "New York" and "new york" share one dictionary entry, so the
                // later edit wins.
                string key = replacingStep.Words.ToLower();
                this.WordSmithVisualizator.WordsToReplaceDictionary[key] = replacingStep;

                // An entry stays in NewColumnsDictionary only while its new column name is
                // non-empty.
                if (string.IsNullOrEmpty(replacingStep.NewColumnName))
                {
                    if (this.WordSmithVisualizator.NewColumnsDictionary.ContainsKey(key))
                    {
                        this.WordSmithVisualizator.NewColumnsDictionary.Remove(key);
                    }
                }
                else
                {
                    this.WordSmithVisualizator.NewColumnsDictionary[key] = replacingStep;
                }
                // A row with no replacement text and the delete flag off is dropped from
                // WordsToReplaceDictionary after being added above. For example, blanking the
                // replacement of an undeleted row removes it.
                if (String.IsNullOrEmpty(replacingStep.Replacement) && replacingStep.ToDelete == false)
                {
                    if (this.WordSmithVisualizator.WordsToReplaceDictionary.ContainsKey(key))
                    {
                        this.WordSmithVisualizator.WordsToReplaceDictionary.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no host has set OnWordSmithChanged.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "RefreshDataButton");
            LogHelper.Click(Log, "Implementing wordsmith settings...");
            if (OnWordSmithChanged != null)
            {
                OnWordSmithChanged(false);
            }
        }

        /// <summary>
        /// Besides clearing the rows, it forgets the file name, so the next save needs the dialog
        /// again.
        /// </summary>
        private void clearBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "clearBarButtonItem");
            Clear();
            this.WordSmithVisualizator.FileName = String.Empty;
            this.fileNameLabelControl.Text = wordSmithVisualizator.FileNameOnly;
            this.fileLabel.Visible = false;
        }

        /// <summary>
        /// Rebinds the grid to the emptied table and flags a change but leaves _saved as it was.
        /// </summary>
        void Clear()
        {
            this.WordSmithVisualizator.Clear();
            assignDataSourceToGridControl();
            IsWordSmithChanged = true;
        }

        /// <summary>
        /// Exports the current table through the grid view, tagged as a WordSmith source.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogHelper.Click(Log, "ExportButton");
            gardelio.Export.ExportFormHelper.Export(this.WordSmithVisualizator.VisualizationTable, gridView, new SourceDb[] { SourceDb.WordSmith });
        }
    }
}
