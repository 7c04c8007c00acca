/*
 * Shows a regex transformation's settings in a DevExpress user control and previews what they
 * produce. Init stores a RegexSettings object and sample strings, and the Load handler binds them.
 * BindData fills the text fields and the output designer, then BindPreview runs the regex over
 * every sample line and puts the captured groups and the formatted output into two grids. When the
 * output designer reports a change, the read-only format box is updated, and its change handler
 * writes the new format back into the shared settings and rebuilds the preview.
 * UpdateColumnsSettings copies grid column positions back into the settings' group Order values.
 */
namespace gardelio.DataTransformationGUI {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using VelviNex.RegexOutput.Entities;
    using VelviNex.Transformation.Blocks.RegexBlock;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class EditRegexOutputControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region PrivateMembers

        /// <summary>
        /// Settings object shared with the caller: the handlers and UpdateColumnsSettings write
        /// into it directly, so edits reach the caller without a separate save step.
        /// </summary>
        private RegexSettings _settings;
        /// <summary>
        /// Sample input strings; BindPreview writes one preview row per entry.
        /// </summary>
        private List<string> _previewList;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl RegularExpressionGroupControl;
        private DevExpress.XtraEditors.LabelControl PatternLabelControl;
        private DevExpress.XtraEditors.TextEdit PatternTextEdit;
        private DevExpress.XtraEditors.LabelControl MatchExampleLabelControl;
        private DevExpress.XtraEditors.TextEdit FormattedFieldNameTextEdit;
        private DevExpress.XtraEditors.LabelControl OutputLabelControl;
        private DevExpress.XtraEditors.TextEdit OutputFormatTextEdit;
        private DevExpress.XtraEditors.GroupControl MatchingGroupsGroupControl;
        private DevExpress.XtraGrid.GridControl MatchingGroupsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView MatchingGroupsGridView;
        private DevExpress.XtraEditors.CheckEdit UseAdvancedSettingsCheckBox;
        private DevExpress.XtraEditors.GroupControl StaticTableGroupControl;
        private DevExpress.XtraGrid.GridControl AllColumnsPreviewGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView AllColumnsPreviewGridView;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.GroupControl OutputDesignerGroupControl;
        private VelviNex.RegexOutput.Dialogs.DesignRegexOutputControl designRegexOutputControl;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage SelectColumnsTabPage;
        private DevExpress.XtraTab.XtraTabPage OutputDesignerTabPage;

        #endregion

        #region Constructor

        public EditRegexOutputControl()
        {
            this.InitializeComponent();

            // The designer is the only visible way to change the format expression, because
            // OutputFormatTextEdit is read-only; this link carries its edits into the form.
            this.designRegexOutputControl.RegexOutputChanged += new System.EventHandler<System.EventArgs>(this.DesignRegexOutputControl_RegexOutputChanged);
        }

        private void DesignRegexOutputControl_RegexOutputChanged(object sender, System.EventArgs e)
        {
            // Setting Text raises OutputFormatTextEdit_EditValueChanged, which stores the format
            // in the settings and rebuilds the preview.
            this.OutputFormatTextEdit.Text = this.designRegexOutputControl.RegexOutput;
        }

        #endregion

        #region Properties

        public RegexSettings RegexSettings
        {
            get
            {
                return this._settings;
            }

            // Only Init assigns the settings from outside the class.
            private set
            {
                this._settings = value;
            }
        }

        public System.Collections.Generic.List<string> PreviewList
        {
            get
            {
                return this._previewList;
            }

            set
            {
                this._previewList = value;
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Only stores the inputs and binds nothing; the controls are filled by the Load handler,
        /// so Init has to be called before the control loads.
        /// </summary>
        public void Init(RegexSettings settings, System.Collections.Generic.List<string> previewList)
        {
            this.RegexSettings = settings;
            this.PreviewList = previewList;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Bind the data to the control.
        /// </summary>
        private void BindData()
        {
            // With no settings the fields keep their designer defaults and no preview is built.
            if (this._settings == null)
            {
                return;
            }

            this.PatternTextEdit.Text = this._settings.Expression;
            this.OutputFormatTextEdit.Text = this._settings.FormatExpression;
            this.FormattedFieldNameTextEdit.Text = this._settings.FormattedFieldName;
            this.UseAdvancedSettingsCheckBox.Checked = this._settings.UseAdvancedFunctionality;

            // For example, 4 group items give 3 designer outputs built from items 0, 1 and 2,
            // while 0 or 1 items give none.
            var itemCount = this._settings.RegexpGroupItems.Count > 1 ? this._settings.RegexpGroupItems.Count - 1 : 0;
            var regexpOutputs = new System.Collections.Generic.List<RegexpOutput>(itemCount);

            // Regex group 0 does not exist for the output.
            for (var i = 0; i < itemCount; i++)
            {
                var regexGroupItem = this._settings.RegexpGroupItems[i];

                // The output's Alias comes from the group item's Name, and its Expression comes
                // from the item's Alias.
                var regexpOutput = new RegexpOutput
                                           {
                                               Alias = regexGroupItem.Name,
                                               Expression = regexGroupItem.Alias,
                                               Id = System.Guid.NewGuid()
                                           };

                regexpOutputs.Add(regexpOutput);
            }

            this.designRegexOutputControl.Init(this._settings.Expression, this._settings.FormatExpression, regexpOutputs.ToArray());

            this.BindPreview();
        }

        /// <summary>
        /// Bind the preview data
        /// </summary>
        private void BindPreview()
        {
            // The grid's current layout is saved before its columns are cleared and rebuilt, then
            // restored at the end, so the user's arrangement survives each rebuild.
            MemoryStream gridState = new MemoryStream();

            // save viiew status
            this.MatchingGroupsGridView.SaveLayoutToStream(gridState);
            this.MatchingGroupsGrid.DataSource = null;
            this.MatchingGroupsGridView.Columns.Clear();

            // Init the preview data table
            var previewTable = new DataTable("Preview");
            // One string column per group item, in list order; the group-to-column mapping below
            // relies on this order.
            foreach (var regexGroupItem in this._settings.RegexpGroupItems)
            {
                var columnName = regexGroupItem.GetColumnName();
                previewTable.Columns.Add(new DataColumn(columnName, typeof(string), string.Empty, MappingType.Element));
            }

            // BindPreview expects PreviewList to be set, because the loop below reads its Count.
            var regExpression = new Regex(this._settings.Expression, RegexOptions.Compiled);
            var groupNames = regExpression.GetGroupNames();

            // Populate the preview columns
            for (var i = 0; i < this.PreviewList.Count; i++)
            {
                var dataRow = previewTable.NewRow();
                Match match = regExpression.Match(this.PreviewList[i]);

                // A line that does not match leaves its group cells unset, and GetExpectedOutput
                // returns an empty string for it.
                if (match.Success)
                {
                    // Group 1 starts at 1, 0 is used for something else.
                    for (var index = 1; index < groupNames.Length; index++)
                    {
                        var value = match.Groups[index].Value;
                        dataRow[index - 1] = value;
                    }
                }

                // Add the formatted outpu to the last column.
                var formattedOutputColumnIndex = previewTable.Columns.Count - 1;
                // Whatever the last group item's column is, it is overwritten with the formatted
                // result.
                dataRow[formattedOutputColumnIndex] = this.GetExpectedOutput(this.PreviewList[i], this._settings.FormatExpression);
                previewTable.Rows.Add(dataRow);
            }

            this.MatchingGroupsGrid.DataSource = previewTable;

            // A column whose field name matches a group item (ignoring case) takes that item's
            // Order as its position and Include as its visibility; any other column is hidden.
            var visibleRegexpGroupitems = this._settings.RegexpGroupItems.Where(i => i.Include).OrderBy(i => i.Order);
            for (var columnIndex = 0; columnIndex < this.MatchingGroupsGridView.Columns.Count; columnIndex++)
            {
                foreach (var regexGroupItem in visibleRegexpGroupitems)
                {
                    var gridColumn = this.MatchingGroupsGridView.Columns[columnIndex];
                    var currentRegexGroupItem = this._settings.RegexpGroupItems.FirstOrDefault(i => gridColumn.FieldName.Equals(i.GetColumnName(), StringComparison.OrdinalIgnoreCase));

                    if (currentRegexGroupItem != null)
                    {
                        gridColumn.VisibleIndex = currentRegexGroupItem.Order;
                        gridColumn.Visible = currentRegexGroupItem.Include;
                    }
                    else
                    {
                        gridColumn.VisibleIndex = -1;
                        gridColumn.Visible = false;
                    }
                }
            }

            // The saved layout is applied after the visibility pass.
            gridState.Seek(0, SeekOrigin.Begin);
            this.MatchingGroupsGridView.RestoreLayoutFromStream(gridState);
            gridState.Dispose();

            // The same table is shown in full in the lower grid, and its column order there cannot
            // be changed by dragging (see the DragObjectOver handler).
            this.AllColumnsPreviewGrid.DataSource = null;
            this.AllColumnsPreviewGridView.Columns.Clear();
            this.AllColumnsPreviewGrid.DataSource = previewTable;
        }

        /// <summary>
        /// Get the expected output
        /// </summary>
        /// <param name="inputString">Input string</param>
        /// <param name="formatExpression">Format expression</param>
        /// <returns>Expected output</returns>
        private string GetExpectedOutput(string inputString, string formatExpression)
        {
            // Process format like $1 $2
            var sb = new StringBuilder();
            // Replaces each "$" plus following digits with that group's value from matching the
            // input against the settings' RegEx. For example, input "ab-12", pattern (\w+)-(\d+)
            // and format "$2:$1" give "12:ab".
            int i = 0;
            var match = this._settings.RegEx.Match(inputString);

            if (!match.Success)
            {
                return string.Empty;
            }

            var groupNames = this._settings.RegEx.GetGroupNames();
            var dict = new System.Collections.Generic.Dictionary<string, string>();

            // Keys are "$1" to "$n"; group 0, the whole match, has no key.
            for (var r = 1; r < groupNames.Length; r++)
            {
                dict.Add(string.Format("${0}", r), match.Groups[r].Value);
            }

            while (i < formatExpression.Length)
            {
                char current = formatExpression[i];
                if (current == '$')
                {
                    int j = i + 1;
                    // The digit run is greedy, so "$12" looks up group 12, not group 1 followed by
                    // "2".
                    while (j < formatExpression.Length && char.IsDigit(formatExpression[j]))
                    {
                        j++;
                    }

                    string number = formatExpression.Substring(i, j - i);
                    string replacement;
                    // Tokens with no matching key yield nothing: a lone "$" (key "$") disappears,
                    // and so does "$9" when the pattern has fewer groups.
                    sb.Append(dict.TryGetValue(number, out replacement) ? replacement : string.Empty);
                    i = j;
                    continue;
                }

                sb.Append(current);
                i++;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes each grid column's VisibleIndex into the Order of its group item, matched by
        /// field name ignoring case. Hidden columns report -1, and columns without a matching item
        /// are skipped.
        /// </summary>
        public void UpdateColumnsSettings()
        {
            if (this.MatchingGroupsGridView?.Columns != null && this._settings?.RegexpGroupItems != null)
            {
                for (var index = 0; index < this.MatchingGroupsGridView.Columns.Count; index++)
                {
                    var gridColumn = this.MatchingGroupsGridView.Columns[index];
                    var columnName = gridColumn.FieldName ?? string.Empty;
                    var groupItem = this._settings.RegexpGroupItems.FirstOrDefault(gi => columnName.Equals(gi.GetColumnName(), StringComparison.OrdinalIgnoreCase));
                    if (groupItem != null)
                    {
                        groupItem.Order = gridColumn.VisibleIndex;
                    }
                }
            }
        }

        #endregion

        #region Grid events
        /// <summary>
        /// Event triggered on load
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void EditRegexOutputControl_Load(object sender, System.EventArgs e)
        {
            // Index 1 is the Output Designer tab, so that tab opens first.
            this.TabControl.SelectedTabPageIndex = 1;
            this.BindData();
        }

        /// <summary>
        /// Output format change handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void OutputFormatTextEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this._settings == null)
            {
                return;
            }

            // Nothing happens when the text already equals the stored format, so the assignment in
            // BindData does not trigger a second preview build.
            if (this.OutputFormatTextEdit.Text != null && this.OutputFormatTextEdit.Text != this._settings.FormatExpression)
            {
                this._settings.FormatExpression = this.OutputFormatTextEdit.Text;
                this.BindPreview();
            }
        }

        /// <summary>
        /// Formatted field name change handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void FormattedFieldNameTextEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this._settings == null)
            {
                return;
            }

            if (this.FormattedFieldNameTextEdit.Text != null && this.FormattedFieldNameTextEdit.Text != this._settings.FormattedFieldName)
            {
                // Changing the field name also rebuilds the preview.
                this._settings.FormattedFieldName = this.FormattedFieldNameTextEdit.Text;
                this.BindPreview();
            }
        }

        /// <summary>
        /// Advanced settings change handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void UseAdvancedSettingsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._settings == null)
            {
                return;
            }

            // Only the flag is stored; the preview is not rebuilt.
            this._settings.UseAdvancedFunctionality = this.UseAdvancedSettingsCheckBox.Checked;
        }

        /// <summary>
        /// Drag object handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void AllColumnsPreviewGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // Rejects column drags over the preview grid, so its column order stays fixed.
            if (e.DragObject is DevExpress.XtraGrid.Columns.GridColumn)
            {
                e.DropInfo.Valid = false;
            }
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed explicitly; child controls are released
            // through base.Dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout: the regex group is docked at the top, the preview at the bottom
        /// below a splitter, and the tab control fills the rest. The two read-only text boxes and
        /// the grid views accept no input.
        /// </summary>
        private void InitializeComponent()
        {
            this.RegularExpressionGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.UseAdvancedSettingsCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.MatchExampleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.FormattedFieldNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.OutputLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.OutputFormatTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PatternLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.PatternTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.MatchingGroupsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.MatchingGroupsGrid = new DevExpress.XtraGrid.GridControl();
            this.MatchingGroupsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.StaticTableGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.AllColumnsPreviewGrid = new DevExpress.XtraGrid.GridControl();
            this.AllColumnsPreviewGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.OutputDesignerGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.designRegexOutputControl = new VelviNex.RegexOutput.Dialogs.DesignRegexOutputControl();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.SelectColumnsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.OutputDesignerTabPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.RegularExpressionGroupControl)).BeginInit();
            this.RegularExpressionGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UseAdvancedSettingsCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormattedFieldNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputFormatTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingGroupsGroupControl)).BeginInit();
            this.MatchingGroupsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingGroupsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingGroupsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticTableGroupControl)).BeginInit();
            this.StaticTableGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AllColumnsPreviewGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllColumnsPreviewGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputDesignerGroupControl)).BeginInit();
            this.OutputDesignerGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.SelectColumnsTabPage.SuspendLayout();
            this.OutputDesignerTabPage.SuspendLayout();
            this.SuspendLayout();

            // RegularExpressionGroupControl
            this.RegularExpressionGroupControl.Controls.Add(this.UseAdvancedSettingsCheckBox);
            this.RegularExpressionGroupControl.Controls.Add(this.MatchExampleLabelControl);
            this.RegularExpressionGroupControl.Controls.Add(this.FormattedFieldNameTextEdit);
            this.RegularExpressionGroupControl.Controls.Add(this.OutputLabelControl);
            this.RegularExpressionGroupControl.Controls.Add(this.OutputFormatTextEdit);
            this.RegularExpressionGroupControl.Controls.Add(this.PatternLabelControl);
            this.RegularExpressionGroupControl.Controls.Add(this.PatternTextEdit);
            this.RegularExpressionGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.RegularExpressionGroupControl.Location = new System.Drawing.Point(0, 0);
            this.RegularExpressionGroupControl.Name = "RegularExpressionGroupControl";
            this.RegularExpressionGroupControl.Size = new System.Drawing.Size(971, 139);
            this.RegularExpressionGroupControl.TabIndex = 0;
            this.RegularExpressionGroupControl.Text = "Regular Expression";

            // UseAdvancedSettingsCheckBox
            this.UseAdvancedSettingsCheckBox.Location = new System.Drawing.Point(121, 110);
            this.UseAdvancedSettingsCheckBox.Name = "UseAdvancedSettingsCheckBox";
            this.UseAdvancedSettingsCheckBox.Properties.Caption = "Use Advanced Settings";
            this.UseAdvancedSettingsCheckBox.Size = new System.Drawing.Size(149, 19);
            this.UseAdvancedSettingsCheckBox.TabIndex = 6;
            this.UseAdvancedSettingsCheckBox.CheckedChanged += new System.EventHandler(this.UseAdvancedSettingsCheckBox_CheckedChanged);

            // MatchExampleLabelControl
            this.MatchExampleLabelControl.Location = new System.Drawing.Point(19, 87);
            this.MatchExampleLabelControl.Name = "MatchExampleLabelControl";
            this.MatchExampleLabelControl.Size = new System.Drawing.Size(93, 13);
            this.MatchExampleLabelControl.TabIndex = 5;
            this.MatchExampleLabelControl.Text = "Output Field Name:";

            // FormattedFieldNameTextEdit
            this.FormattedFieldNameTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.FormattedFieldNameTextEdit.Location = new System.Drawing.Point(121, 84);
            this.FormattedFieldNameTextEdit.Name = "FormattedFieldNameTextEdit";
            this.FormattedFieldNameTextEdit.Size = new System.Drawing.Size(830, 20);
            this.FormattedFieldNameTextEdit.TabIndex = 4;
            this.FormattedFieldNameTextEdit.EditValueChanged += new System.EventHandler(this.FormattedFieldNameTextEdit_EditValueChanged);

            // OutputLabelControl
            this.OutputLabelControl.Location = new System.Drawing.Point(19, 61);
            this.OutputLabelControl.Name = "OutputLabelControl";
            this.OutputLabelControl.Size = new System.Drawing.Size(93, 13);
            this.OutputLabelControl.TabIndex = 3;
            this.OutputLabelControl.Text = "Format Expression:";

            // OutputFormatTextEdit
            this.OutputFormatTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.OutputFormatTextEdit.Location = new System.Drawing.Point(121, 58);
            this.OutputFormatTextEdit.Name = "OutputFormatTextEdit";
            this.OutputFormatTextEdit.Properties.ReadOnly = true;
            this.OutputFormatTextEdit.Size = new System.Drawing.Size(830, 20);
            this.OutputFormatTextEdit.TabIndex = 2;
            this.OutputFormatTextEdit.EditValueChanged += new System.EventHandler(this.OutputFormatTextEdit_EditValueChanged);

            // PatternLabelControl
            this.PatternLabelControl.Location = new System.Drawing.Point(19, 35);
            this.PatternLabelControl.Name = "PatternLabelControl";
            this.PatternLabelControl.Size = new System.Drawing.Size(96, 13);
            this.PatternLabelControl.TabIndex = 1;
            this.PatternLabelControl.Text = "Regular Expression:";

            // PatternTextEdit
            this.PatternTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PatternTextEdit.Location = new System.Drawing.Point(121, 32);
            this.PatternTextEdit.Name = "PatternTextEdit";
            this.PatternTextEdit.Properties.ReadOnly = true;
            this.PatternTextEdit.Size = new System.Drawing.Size(830, 20);
            this.PatternTextEdit.TabIndex = 0;

            // MatchingGroupsGroupControl
            this.MatchingGroupsGroupControl.Controls.Add(this.MatchingGroupsGrid);
            this.MatchingGroupsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MatchingGroupsGroupControl.Location = new System.Drawing.Point(0, 0);
            this.MatchingGroupsGroupControl.Name = "MatchingGroupsGroupControl";
            this.MatchingGroupsGroupControl.Size = new System.Drawing.Size(965, 327);
            this.MatchingGroupsGroupControl.TabIndex = 1;
            this.MatchingGroupsGroupControl.Text = "Matching Groups";

            // MatchingGroupsGrid
            this.MatchingGroupsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MatchingGroupsGrid.Location = new System.Drawing.Point(2, 20);
            this.MatchingGroupsGrid.MainView = this.MatchingGroupsGridView;
            this.MatchingGroupsGrid.Name = "MatchingGroupsGrid";
            this.MatchingGroupsGrid.Size = new System.Drawing.Size(961, 305);
            this.MatchingGroupsGrid.TabIndex = 0;
            this.MatchingGroupsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.MatchingGroupsGridView });

            // MatchingGroupsGridView
            this.MatchingGroupsGridView.GridControl = this.MatchingGroupsGrid;
            this.MatchingGroupsGridView.Name = "MatchingGroupsGridView";
            this.MatchingGroupsGridView.OptionsBehavior.Editable = false;
            this.MatchingGroupsGridView.OptionsBehavior.ReadOnly = true;
            this.MatchingGroupsGridView.OptionsView.ShowGroupPanel = false;

            // StaticTableGroupControl
            this.StaticTableGroupControl.Controls.Add(this.AllColumnsPreviewGrid);
            this.StaticTableGroupControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StaticTableGroupControl.Location = new System.Drawing.Point(0, 494);
            this.StaticTableGroupControl.Name = "StaticTableGroupControl";
            this.StaticTableGroupControl.Size = new System.Drawing.Size(971, 228);
            this.StaticTableGroupControl.TabIndex = 2;
            this.StaticTableGroupControl.Text = "Preview";

            // AllColumnsPreviewGrid
            this.AllColumnsPreviewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AllColumnsPreviewGrid.Location = new System.Drawing.Point(2, 20);
            this.AllColumnsPreviewGrid.MainView = this.AllColumnsPreviewGridView;
            this.AllColumnsPreviewGrid.Name = "AllColumnsPreviewGrid";
            this.AllColumnsPreviewGrid.Size = new System.Drawing.Size(967, 206);
            this.AllColumnsPreviewGrid.TabIndex = 0;
            this.AllColumnsPreviewGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.AllColumnsPreviewGridView });

            // AllColumnsPreviewGridView
            this.AllColumnsPreviewGridView.GridControl = this.AllColumnsPreviewGrid;
            this.AllColumnsPreviewGridView.Name = "AllColumnsPreviewGridView";
            this.AllColumnsPreviewGridView.OptionsBehavior.Editable = false;
            this.AllColumnsPreviewGridView.OptionsBehavior.ReadOnly = true;
            this.AllColumnsPreviewGridView.OptionsView.ShowGroupPanel = false;
            this.AllColumnsPreviewGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.AllColumnsPreviewGridView_DragObjectOver);

            // splitterControl1
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl1.Location = new System.Drawing.Point(0, 489);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(971, 5);
            this.splitterControl1.TabIndex = 3;
            this.splitterControl1.TabStop = false;

            // OutputDesignerGroupControl
            this.OutputDesignerGroupControl.Controls.Add(this.designRegexOutputControl);
            this.OutputDesignerGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutputDesignerGroupControl.Location = new System.Drawing.Point(0, 0);
            this.OutputDesignerGroupControl.Name = "OutputDesignerGroupControl";
            this.OutputDesignerGroupControl.Size = new System.Drawing.Size(965, 327);
            this.OutputDesignerGroupControl.TabIndex = 4;
            this.OutputDesignerGroupControl.Text = "Output Designer";

            // designRegexOutputControl
            this.designRegexOutputControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designRegexOutputControl.Location = new System.Drawing.Point(2, 20);
            this.designRegexOutputControl.Name = "designRegexOutputControl";
            this.designRegexOutputControl.Size = new System.Drawing.Size(961, 305);
            this.designRegexOutputControl.TabIndex = 0;

            // TabControl
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 139);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.SelectColumnsTabPage;
            this.TabControl.Size = new System.Drawing.Size(971, 355);
            this.TabControl.TabIndex = 6;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.SelectColumnsTabPage, this.OutputDesignerTabPage });

            // SelectColumnsTabPage
            this.SelectColumnsTabPage.Controls.Add(this.MatchingGroupsGroupControl);
            this.SelectColumnsTabPage.Name = "SelectColumnsTabPage";
            this.SelectColumnsTabPage.Size = new System.Drawing.Size(965, 327);
            this.SelectColumnsTabPage.Text = "Select Output Columns";

            // OutputDesignerTabPage
            this.OutputDesignerTabPage.Controls.Add(this.OutputDesignerGroupControl);
            this.OutputDesignerTabPage.Name = "OutputDesignerTabPage";
            this.OutputDesignerTabPage.Size = new System.Drawing.Size(965, 327);
            this.OutputDesignerTabPage.Text = "Output Designer";

            // EditRegexOutputControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.RegularExpressionGroupControl);
            this.Controls.Add(this.StaticTableGroupControl);
            this.Name = "EditRegexOutputControl";
            this.Size = new System.Drawing.Size(971, 722);
            this.Load += new System.EventHandler(this.EditRegexOutputControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RegularExpressionGroupControl)).EndInit();
            this.RegularExpressionGroupControl.ResumeLayout(false);
            this.RegularExpressionGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UseAdvancedSettingsCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormattedFieldNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputFormatTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatternTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingGroupsGroupControl)).EndInit();
            this.MatchingGroupsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MatchingGroupsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatchingGroupsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StaticTableGroupControl)).EndInit();
            this.StaticTableGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AllColumnsPreviewGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllColumnsPreviewGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputDesignerGroupControl)).EndInit();
            this.OutputDesignerGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.SelectColumnsTabPage.ResumeLayout(false);
            this.OutputDesignerTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
