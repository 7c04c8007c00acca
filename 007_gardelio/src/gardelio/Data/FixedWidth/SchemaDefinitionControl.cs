/*
 * Lets the user lay out the fields of a fixed-width text file and see at once how that layout
 * splits the file. Browsing to a file leads to InitWithFileName, which checks the file, creates
 * the FixedWidthFile model and subscribes to its events, then calls showAndAnalyzeFile. That
 * method reads the ignored lines plus the preview lines into the rich text box and pushes the
 * current settings into the model through analyzeFile. Then higlightText colors each field and
 * binds a TopRowsPreview to the data grid, and setColumnsWidth sizes the grid columns. Adding,
 * moving, removing or editing fields, changing the delimiter, the ignore count or the header flag,
 * and resizing preview columns each change the model and run showAndAnalyzeFile again. Focus
 * checks keep updates from the model's events from starting the analysis a second time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using gardelio.App;
using gardelio.Data;
using gardelio.XtraGridHelper;
using gardelio.Globalization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace gardelio.Data.FixedWidth
{
	public class SchemaDefinitionControl : DevExpress.XtraEditors.XtraUserControl
	{
		#region class members

		//saves the original color of the file contents
		private Color inputRichTextBoxOriginalColor;
		// saves the last rows that have been previewed
		private TopRowsPreview topRowsPreview = null;
		// font that we are going to use for the preview data
		private readonly Font fixedFont;
		// avg font width
		private float fixedFontWidth = 7.6f;
		// the current schema
		private FixedWidthFile fixedWidthFile = null;
		/// <summary>
		/// Raised with Valid() after each successful analysis and after a schema load; a null value
		/// means nobody is listening.
		/// </summary>
		public OnChangedDelegate OnChanged = null;

		public delegate void OnChangedDelegate(bool valid);

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl fieldsPanelControl;
		private DevExpress.XtraEditors.PanelControl generalPanelControl;
		private DevExpress.XtraEditors.PanelControl previewPanelControl;
		private DevExpress.XtraGrid.GridControl fieldsGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView fieldsGridView;
		private DevExpress.XtraEditors.PanelControl buttonsPanelControl;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraEditors.GroupControl fieldsGroupControl;
		private DevExpress.XtraEditors.TextEdit fileNameTextEdit;
		private DevExpress.XtraEditors.SimpleButton browseSimpleButton;
		private DevExpress.XtraEditors.SpinEdit ignoreLinesSpinEdit;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.SplitterControl splitterControl2;
		private DevExpress.XtraEditors.GroupControl previewGroupControl;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl dataGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView dataGridView;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.SpinEdit previewLinesSpinEdit;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SimpleButton addSimpleButton;
		private DevExpress.XtraEditors.SimpleButton moveDownSimpleButton;
		private DevExpress.XtraEditors.SimpleButton moveUpSimpleButton;
		private DevExpress.XtraEditors.SimpleButton removeSimpleButton;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar topBar;
		private DevExpress.XtraBars.BarButtonItem loadBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem saveBarButtonItem;
		private DevExpress.XtraEditors.TextEdit recordLengthTextEdit;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.GroupControl delimiterGroupControl;
		private DevExpress.XtraEditors.RadioGroup delimiterRadioGroup;
		private DevExpress.XtraEditors.TextEdit delimiterTextEdit;
		private System.Windows.Forms.RichTextBox inputRichTextBox;
		private DevExpress.XtraEditors.CheckEdit firtsRowContainsColumnNamesCheckEdit;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		
		#endregion

		/// <summary>
		/// The font is applied after InitializeComponent because dataGridView exists only from that
		/// point on.
		/// </summary>
		public SchemaDefinitionControl()
		{
			InitializeComponent();
			fixedFont = new Font("Courier New", 8.5f);
			MiscRoutines.SetGridFont(dataGridView, fixedFont);
			inputRichTextBoxOriginalColor = inputRichTextBox.ForeColor;
		}

		#region member properties

		public TopRowsPreview TopRowsPreview
		{
			get { return topRowsPreview; }
			set { topRowsPreview = value; }
		}

		/// <summary>
		/// Assigning a non-null file rebuilds the fields grid around its field list; assigning null
		/// leaves the grid bound to the previous list.
		/// </summary>
		public FixedWidthFile FixedWidthFile 
		{
			get
			{
				return fixedWidthFile;
			}
			set
			{
				fixedWidthFile = value;
				if (FixedWidthFile != null)
				{
                    initFieldsGrid();
				}
			}
		}

		/// <summary>
		/// Trimmed, so whitespace typed around the path does not break the File.Exists checks.
		/// </summary>
		public string FileName
		{
			get
			{
				return fileNameTextEdit.Text.Trim();
			}
		}

		/// <summary>
		/// The spin edit is integer-only with a maximum of 32000, so the decimal-to-int conversion
		/// cannot overflow. The setter writes only on a real change, which keeps ValueChanged from
		/// firing for nothing.
		/// </summary>
		private int noOfLinesToIgnore
		{
			get
			{
				return System.Convert.ToInt32(ignoreLinesSpinEdit.Value);
			}
			set
			{
				if (this.ignoreLinesSpinEdit.Value != value)
				{
					this.ignoreLinesSpinEdit.Value = value;
				}
			}
		}

		/// <summary>
		/// Integer-only spin edit capped at 1,000,000; added to the ignore count to give the number
		/// of lines to read.
		/// </summary>
		private int noOfTopRowsToPreview
		{
			get
			{
				return System.Convert.ToInt32(previewLinesSpinEdit.Value);
			}
		}

		private bool firtsRowContainsColumnNames
		{
			get
			{
				return firtsRowContainsColumnNamesCheckEdit.Checked;
			}
		}

		/// <summary>
		/// The numeric values follow the order of the radio group items, because the selected index
		/// is cast straight to this enum.
		/// </summary>
		enum Delimiters
		{
			None = 0,
			Tab = 1,
			Semicolon = 2,
			Comma = 3,
			Space = 4,
			Other = 5
		}

		/// <summary>
		/// Zero when the None delimiter is selected.
		/// </summary>
		private int columnsDelimiterWidth
		{
			get
			{
				return this.columnsDelimiter.Length;
			}
		}

		/// <summary>
		/// Maps the selected radio item to its delimiter string; Other returns whatever the free
		/// text box holds, and an index that matches no case returns "".
		/// </summary>
		private string columnsDelimiter
		{
			get
			{
				string delimeter = "";
				switch ((Delimiters)delimiterRadioGroup.SelectedIndex)
				{
					case Delimiters.None:
						delimeter = "";
						break;
					case Delimiters.Tab:
						delimeter = "\t";
						break;
					case Delimiters.Semicolon:
						delimeter = ";";
						break;
					case Delimiters.Comma:
						delimeter = ",";
						break;
					case Delimiters.Space:
						delimeter = " ";
						break;
					case Delimiters.Other:
						delimeter = delimiterTextEdit.Text;
						break;
				}
				return delimeter;
			}
			// Does nothing when the value already matches. Any string outside the five fixed
			// delimiters selects Other, reveals the text box and copies the value into it.
			set
			{
				if (columnsDelimiter != value)
				{
					if (value == "")
					{
						setRadioGroupSelectedConditionally((int)Delimiters.None);
					}
					else if (value == "\t")
					{
						setRadioGroupSelectedConditionally((int)Delimiters.Tab);
					}
					else if (value == ";")
					{
						setRadioGroupSelectedConditionally((int)Delimiters.Semicolon);
					}
					else if (value == ",")
					{
						setRadioGroupSelectedConditionally((int)Delimiters.Comma);
					}
					else if (value == " ")
					{
						setRadioGroupSelectedConditionally((int)Delimiters.Space);
					}
					else
					{
						setRadioGroupSelectedConditionally((int)Delimiters.Other);
						delimiterTextEdit.Visible = true;
						if (delimiterTextEdit.Text != value)
						{
							delimiterTextEdit.Text = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Assigns only on a change, so SelectedIndexChanged is not raised needlessly.
		/// </summary>
		private void setRadioGroupSelectedConditionally(int selectedIndex)
		{
			if (delimiterRadioGroup.SelectedIndex != selectedIndex)
			{
				delimiterRadioGroup.SelectedIndex = selectedIndex;
			}
		}
		
		#endregion

		#region FixedWidthFile delegates

		/// <summary>
		/// These handlers are subscribed in InitWithFileName and copy model state into the
		/// controls. Because the controls do not have focus at that point, their change handlers do
		/// not run the analysis again.
		/// </summary>
		private void onFieldsDetermined()
		{
            initFieldsGrid();
		}

		private void onColumnsDelimiterChanged()
		{
			this.columnsDelimiter = this.FixedWidthFile.FixedWidthFields.ColumnsDelimiter;
		}

		private void onIgnoredLinesChanged()
		{
			this.noOfLinesToIgnore = this.FixedWidthFile.NoOfLinesToIgnore;
		}


		#endregion

		/// <summary>
		/// Clearing the columns first lets the grid generate them from the new list. populateCombos
		/// indexes Columns[1], so it must run after the data source has created the columns.
		/// </summary>
		private void initFieldsGrid()
		{
		    fieldsGridView.Columns.Clear();
		    this.fieldsGridControl.DataSource = new VirtualListDynamic(this.fixedWidthFile.FixedWidthFields);
		    populateCombos();
            fieldsGridView.SetColumnAsSpinEdit(2, false);
        }

        #region browse and show file
		
		/// <summary>
		/// Returns "" when the dialog is cancelled, and remembers the chosen directory for the next
		/// file dialog.
		/// </summary>
		private string browse()
        {
			string fileName = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = false;
            openFileDialog.InitialDirectory = PathsHelper.GetLastVisitedPath(VisitedPathKind.InputFile, SourceDb.FixedWidth);
            openFileDialog.Multiselect=false;
            openFileDialog.Filter = "Txt Files|*.txt;*.prn|All Files|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				fileName = openFileDialog.FileName;
                PathsHelper.SetLastVisitedPath(System.IO.Path.GetDirectoryName(openFileDialog.FileName), VisitedPathKind.InputFile, SourceDb.FixedWidth);
			}

			return fileName;
		}


	    /// <summary>
	    /// Does nothing unless the named file exists and a model is loaded. Only access-denied
	    /// errors are caught and shown here; other exceptions reach the caller.
	    /// </summary>
	    private void showAndAnalyzeFile()
		{
		    try
		    {
		        if (File.Exists(FileName) && FixedWidthFile != null)
		        {
		            // These groups and toolbar buttons start disabled in the designer and stay
		            // that way until a file has been shown for the first time.
		            fieldsGroupControl.Enabled = true;
		            delimiterGroupControl.Enabled = true;
		            saveBarButtonItem.Enabled = true;
		            loadBarButtonItem.Enabled = true;

		            Cursor tmpCursor = Cursor.Current;
		            Cursor.Current = Cursors.WaitCursor;

		            // Ignored lines are read too, so they show up uncolored above the records; for
		            // example, 2 ignored and 10 preview lines reads up to 12 lines.
		            Int64 noOfRowsToRead = noOfLinesToIgnore + noOfTopRowsToPreview;
		            StringBuilder fileData = new StringBuilder();
		            int totalCharactersRead = 0;

		            /*
                     * [1] Read First Line.
                     * [2] If the stream is not at its end, save the first line.
                     * [3] Read the rest of the lines, but ignore them if they are empty i.e. "".
                     * [4] There are no failures if first line is empty i.e. "" or an empty stream.
                     */
		            //[1]
		            bool IsEOF;
		            var firstLine = this.FixedWidthFile.ReadFirstLine(out IsEOF);
		            totalCharactersRead += firstLine.Length;

		            // The first line already counts as one row, so when the ignore and preview
		            // counts add up to 0 or 1, only that line is read.
		            int rowsRead = 1;
		            //[2]
		            if (!IsEOF)
		            {
		                fileData.AppendLine(firstLine);
		            }

		            //[3]
		            while (!IsEOF && rowsRead < noOfRowsToRead) //[4]
		            {
		                var nextLine = this.FixedWidthFile.ReadLine(out IsEOF);
		                totalCharactersRead += nextLine.Length;

		                //we really don't want to see the empty lines
		                if (!IsEOF)
		                {
		                    fileData.AppendLine(nextLine);
		                }

		                rowsRead++;
		            }

		            inputRichTextBox.ForeColor = inputRichTextBoxOriginalColor; //pull out the original color
		            inputRichTextBox.Text = fileData.ToString();

		            // The settings must reach the model before higlightText builds the preview
		            // from it.
		            analyzeFile();

                    higlightText();

                    //needs to be called separately, otherwise, when the data is displayed the columns are cut
		            setColumnsWidth();

		            //call the OnChanged event
		            if (OnChanged != null)
		            {
		                OnChanged(Valid());
		            }

		            Cursor.Current = tmpCursor;
		        }
		    }
		    catch (UnauthorizedAccessException e)
		    {
		        XtraMessageBox.Show(Localizer.PopUps.CouldntAccessFile.Text + " " + Environment.NewLine + e.Message, "Error",
		            MessageBoxButtons.OK, MessageBoxIcon.Error);
		    }
		}

		/// <summary>
		/// Copies the ignore count, the header flag and the delimiter from the controls into the
		/// model and shows the model's measured record length. The preview grid's columns are
		/// cleared so the new binding in higlightText can generate them.
		/// </summary>
		private void analyzeFile()
		{
			this.FixedWidthFile.NoOfLinesToIgnore = noOfLinesToIgnore;
			this.FixedWidthFile.FirstLineContainsFieldNames = firtsRowContainsColumnNames;

			this.recordLengthTextEdit.Text = this.FixedWidthFile.FixedWidthFields.MeasuredRecordLength.ToString();

            dataGridView.Columns.Clear();
		    
			this.FixedWidthFile.FixedWidthFields.ColumnsDelimiter = columnsDelimiter;
		}

		/// <summary>
		/// Assumes preview column i matches field i; for example, a 12-character field gives 12 *
		/// 7.6 = 91.2, rounded to 91 px.
		/// </summary>
		private void setColumnsWidth()
		{
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                dataGridView.Columns[i].Width = System.Convert.ToInt32(this.FixedWidthFile.FixedWidthFields[i].Width * fixedFontWidth);
            }
		}

		/*
         *	Columns are coloring on by one, first column is orange, second is yellow, third is orange ....
		 */
		
		private void higlightText()
		{
			// Resets the whole text to black on white so colors from the previous layout do not
			// remain.
			inputRichTextBox.SelectionStart = 0;
			inputRichTextBox.SelectionLength = inputRichTextBox.TextLength;
			inputRichTextBox.SelectionColor = Color.Black;
			inputRichTextBox.SelectionBackColor = Color.White;
				
			this.TopRowsPreview = new TopRowsPreview(this.FixedWidthFile, inputRichTextBox.Lines.Length);
			this.dataGridControl.DataSource = new VirtualListDynamic(this.topRowsPreview);

			inputRichTextBox.SelectionStart = 0;
			// GetFirstCharIndexFromLine returns -1 past the last line, so the ignored-lines block
			// is recolored only when it exists.
			int startIndex = inputRichTextBox.GetFirstCharIndexFromLine(noOfLinesToIgnore);
			if (startIndex >= 0)
			{
				inputRichTextBox.SelectionLength = (int) startIndex;
				inputRichTextBox.SelectionBackColor = Color.White;
				inputRichTextBox.SelectionColor = Color.Black;
			}

			// Each record's line is offset by the ignore count. For widths 3 and 5 with "," at
			// line start s: field 0 covers s..s+2 in orange, the comma at s+3 is dark blue, and
			// field 1 starts at s+4 in yellow. No delimiter is colored after the last field, and
			// an empty delimiter gives zero-length delimiter selections.
			for (int row=0; row < this.TopRowsPreview.RecordCount; row++)
			{
				startIndex = inputRichTextBox.GetFirstCharIndexFromLine(row + noOfLinesToIgnore);
				if (startIndex >= 0)
				{
					inputRichTextBox.SelectionStart = (int)  startIndex;
					
					for (int column=0; column<this.FixedWidthFile.FixedWidthFields.Count; column++)
					{
						FixedWidthField fixedWidthField = this.FixedWidthFile.FixedWidthFields[column];

						if (column > 0)
						{
							inputRichTextBox.SelectionStart = inputRichTextBox.SelectionStart + this.FixedWidthFile.FixedWidthFields.ColumnsDelimiter.Length;
						}

						inputRichTextBox.SelectionLength = fixedWidthField.Width;
						
						// column even
						if ( (column%2) == 0)
						{
							inputRichTextBox.SelectionBackColor = Color.Orange;
						}
						// column odd
						else
						{
							inputRichTextBox.SelectionBackColor = Color.Yellow;
						}

						//last delimiter should be left as white
                        //in case we will start to use the last column as a field
                        //just remove this if statement
						if (column < (this.FixedWidthFile.FixedWidthFields.Count-1))
						{
							inputRichTextBox.SelectionStart = inputRichTextBox.SelectionStart + fixedWidthField.Width;
							inputRichTextBox.SelectionLength = this.FixedWidthFile.FixedWidthFields.ColumnsDelimiter.Length;
							inputRichTextBox.SelectionBackColor = Color.DarkBlue;
							inputRichTextBox.SelectionColor = Color.White;
						}
					}
				}
			}
		}

		#endregion
		
		#region fields utils (add, remove)

		/// <summary>
		/// The new name is the localized text plus the current field count. It is added as a String
		/// field 30 characters wide, and if Add throws ArgumentException the message is shown and
		/// the grid is refreshed anyway.
		/// </summary>
		private void addField()
		{
			var count = this.FixedWidthFile.FixedWidthFields.RecordCount;

			try
			{
				this.FixedWidthFile.FixedWidthFields.Add(Localizer.SchemaDefinitionControl.NewFieldText + " " + count, typeof(String), 30);
			}
			catch (ArgumentException e)
			{
				MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

            fieldsGridView.RefreshData();
        }

		private void removeField(int index)
		{
			this.FixedWidthFile.FixedWidthFields.RemoveAt(index);
		    fieldsGridView.RefreshData();
		}

		#endregion


        /// <summary>
        /// Offers ten type names, as formatted by FixedWidthFields, as a combo box for column 1. A
        /// new repository item is added each time the grid is rebuilt.
        /// </summary>
        private void populateCombos()
        {
			RepositoryItemComboBox comboBox = new RepositoryItemComboBox();
			fieldsGridControl.RepositoryItems.Add(comboBox);

            
			this.fieldsGridView.Columns[1].ColumnEdit = comboBox;

			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Boolean)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Byte)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Int16)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Int32)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Int64)));
            comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Double)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Single)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.Decimal)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.String)));
			comboBox.Items.Add(FixedWidthFields.TypeToShortString(typeof(System.DateTime)));
		}

		//interface methods

	    public bool Valid()
		{
			bool valid = false;
			if (fixedWidthFile != null)
			{
				valid = fixedWidthFile.FixedWidthFields.Valid();
			}

			return valid;
		}
		#region event handlers

		/// <summary>
		/// After a cancel the name is "", so the File.Exists check in InitWithFileName stops
		/// further work.
		/// </summary>
		private void browseSimpleButton_Click(object sender, EventArgs e)
		{
            fileNameTextEdit.Text = this.browse();
            InitWithFileName();
		}

        /// <summary>
        /// The previous model is disposed before the static format check, which uses the current
        /// ignore count. If the check fails, a message is shown and no new model is created.
        /// </summary>
        private void InitWithFileName()
        {
            if (File.Exists(FileName))
            {
                if (FixedWidthFile != null)
                {
                    FixedWidthFile.Dispose();
                }

                if (FixedWidthFile.IsFixedWithFile(FileName, noOfLinesToIgnore))
                {
                    try
                    {
                        // Assigning through the property rebuilds the fields grid before the event
                        // handlers are attached.
                        FixedWidthFile = new FixedWidthFile(FileName, false, false); //do not create schema from the file
                        FixedWidthFile.OnFieldsDetermined += onFieldsDetermined;
                        FixedWidthFile.OnIgnoredLinesChanged += onIgnoredLinesChanged;
                        FixedWidthFile.OnColumnsDelimiterChanged += onColumnsDelimiterChanged;

                        showAndAnalyzeFile();
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    XtraMessageBox.Show("The selected file is not Fixed Width Text File");
                }
            }
        }
		
		
		private void addSimpleButton_Click(object sender, EventArgs e)
		{
			addField();
			showAndAnalyzeFile();
		}

		/// <summary>
		/// The focused row handle is used directly as the field index, and focus follows the moved
		/// row to its new position.
		/// </summary>
		private void moveUpSimpleButton_Click(object sender, EventArgs e)
		{
			if (fieldsGridView.FocusedRowHandle.IsDataRowHandle())
			{
				this.FixedWidthFile.FixedWidthFields.MoveUp(fieldsGridView.FocusedRowHandle);
				fieldsGridView.RefreshData();
				fieldsGridView.FocusedRowHandle = fieldsGridView.FocusedRowHandle - 1;
                showAndAnalyzeFile();
			}
		}

		private void moveDownSimpleButton_Click(object sender, EventArgs e)
		{
			if (fieldsGridView.FocusedRowHandle.IsDataRowHandle())
			{
				this.FixedWidthFile.FixedWidthFields.MoveDown(fieldsGridView.FocusedRowHandle);
				fieldsGridView.RefreshData();
				fieldsGridView.FocusedRowHandle = fieldsGridView.FocusedRowHandle + 1;
                showAndAnalyzeFile();
			}
		}

		/// <summary>
		/// The field is removed only on an OK result and only when a data row is focused.
		/// </summary>
		private void removeSimpleButton_Click(object sender, EventArgs e)
		{
			var dialogResult = XtraMessageBox.Show(Localizer.PopUps.RemoveField.Text);

			if (dialogResult == DialogResult.OK)
			{
				var focusedRowHandle = fieldsGridView.FocusedRowHandle;
				if (focusedRowHandle.IsDataRowHandle())
				{
					this.removeField(focusedRowHandle);
				    showAndAnalyzeFile();
				}
			}
		}
		
		/// <summary>
		/// Changes made by typing or spinning while the editor has focus are the only ones that
		/// rerun the analysis.
		/// </summary>
		private void ignoreLinesSpinEdit_ValueChanged(object sender, EventArgs e)
		{
			//the noOfLinesToIgnore can be changed via the events either from XtraSchemaDefinition
			//or from FixedWidthFile, that can produce a infinite loop
			if (ignoreLinesSpinEdit.ContainsFocus)
			{
                showAndAnalyzeFile();
            }
		}
		
		/// <summary>
		/// Handles the edit before it is committed. The row handle is turned into a source index,
		/// and the grid column's handle selects the field property that SetData writes. A null
		/// value fails inside the try and is reported like any other error.
		/// RefreshDataExceptFocusedRow leaves the row being edited alone.
		/// </summary>
		private void fieldsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
            var rowHandle = this.fieldsGridView.GetDataSourceRowIndex(e.RowHandle);
			if (e.RowHandle.IsDataRowHandle())
			{
				try
				{
					// Don't allow empty column names.
					if (string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        throw new ArgumentException("Empty value is not acceptable. Try another.");
                    }

					this.FixedWidthFile.FixedWidthFields.SetData(e.Value, rowHandle, e.Column.ColumnHandle);
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				fieldsGridView.RefreshDataExceptFocusedRow();
				this.showAndAnalyzeFile();
			}
		}

		/// <summary>
		/// Only user selections are handled. The free text box is shown only for Other, and
		/// analyzeFile then reads the new delimiter through columnsDelimiter.
		/// </summary>
		private void delimiterRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.delimiterRadioGroup.ContainsFocus)
			{
				switch ((Delimiters)delimiterRadioGroup.SelectedIndex)
				{
					case Delimiters.None:
					case Delimiters.Tab:
					case Delimiters.Semicolon:
					case Delimiters.Comma:
					case Delimiters.Space:
						delimiterTextEdit.Visible = false;
						break;
					case Delimiters.Other:
						delimiterTextEdit.Visible = true;
						break;
				}

				showAndAnalyzeFile();
			}
		}

		/// <summary>
		/// Saves the model's schema to an .ini file and records the folder under the same key that
		/// the browse dialog uses.
		/// </summary>
		private void saveBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.FixedWidthFile != null)
			{
				var saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter		= "Schema files | *.ini";
				saveFileDialog.DefaultExt	= ".ini";
				saveFileDialog.OverwritePrompt = true;
				saveFileDialog.CheckFileExists = false;
				saveFileDialog.AddExtension	= true;
				saveFileDialog.InitialDirectory = PathsHelper.GetLastVisitedPath(VisitedPathKind.InputFile, SourceDb.FixedWidth); 
				
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.FixedWidthFile.SaveHeader(saveFileDialog.FileName);
					PathsHelper.SetLastVisitedPath(System.IO.Path.GetDirectoryName(saveFileDialog.FileName), VisitedPathKind.InputFile, SourceDb.FixedWidth);
				}
			}
		}

		/// <summary>
		/// After LoadHeader, the loaded ignore count and delimiter are copied into the controls.
		/// The controls lack focus, so their handlers stay quiet, and the grid is rebuilt and the
		/// file analyzed again. OnChanged is then raised once more.
		/// </summary>
		private void loadBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.FixedWidthFile != null)
			{
				var openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = "Schema files | *.ini";
				openFileDialog.DefaultExt = ".ini";
				openFileDialog.RestoreDirectory = false;
				openFileDialog.InitialDirectory = PathsHelper.GetLastVisitedPath(VisitedPathKind.InputFile, SourceDb.FixedWidth);
				openFileDialog.Multiselect = false;

				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.FixedWidthFile.LoadHeader(openFileDialog.FileName);
					this.noOfLinesToIgnore = this.FixedWidthFile.NoOfLinesToIgnore;
					this.columnsDelimiter = this.FixedWidthFile.FixedWidthFields.ColumnsDelimiter;
                    initFieldsGrid();
					showAndAnalyzeFile();
					PathsHelper.SetLastVisitedPath(System.IO.Path.GetDirectoryName(openFileDialog.FileName), VisitedPathKind.InputFile, SourceDb.FixedWidth);
					if (OnChanged != null)
					{
						OnChanged(Valid());
					}
				}
			}
		}

		private void delimiterTextEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// The focus check skips text set in code, such as by the columnsDelimiter setter.
			if (delimiterTextEdit.Focused)
			{
				// The editor text is updated only after this event, so the analysis runs once the
				// new value is in place.
				BeginInvoke(new MethodInvoker(() =>
				{
					this.columnsDelimiter = delimiterTextEdit.Text;
					showAndAnalyzeFile();
				}));
			}
		}

        /// <summary>
        /// Resize FixedFields Edit grid on xtraresize
        /// </summary>
		private void dataGridView_ColumnWidthChanged(object sender, ColumnEventArgs e)
		{
            // The column's absolute index is taken as the field index, and its pixel width is
            // turned back into characters.
            this.FixedWidthFile.FixedWidthFields[e.Column.AbsoluteIndex].Width = System.Convert.ToInt32(e.Column.Width / fixedFontWidth);
            fieldsGridView.RefreshData();
			showAndAnalyzeFile();
		}

		private void inputMemoEdit_Paint(object sender, PaintEventArgs e)
		{
		}

		/// <summary>
		/// Unlike the other editors, this one has no focus guard, so any change to the check box
		/// reruns the analysis.
		/// </summary>
		private void firtsRowContainsColumnNamesCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			showAndAnalyzeFile();
		}

        #endregion

        /// <summary>
        /// Only the name column is checked. The row handle is used as the field index, and invalid
        /// names are drawn white on red.
        /// </summary>
        private void fieldsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.AbsoluteIndex == 0)
            {
                if (fixedWidthFile!=null && e.RowHandle.IsDataRowHandle())
                {
                    var rowIndex = e.RowHandle;
                    if (!fixedWidthFile.FixedWidthFields.IsFieldNameValid(rowIndex))
                    {
                        e.Appearance.BackColor = Color.Red;
                        e.Appearance.ForeColor = Color.White;
                    }
                }
            }
        }

		/// <summary>
		/// Releases the designer-created components before the base control is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Builds the layout and wires every event handler used above. It also limits the free
		/// delimiter box to one character, caps the two spin edits, and starts the save and load
		/// buttons disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemaDefinitionControl));
			this.fieldsPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.fieldsGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.fieldsGridControl = new DevExpress.XtraGrid.GridControl();
			this.fieldsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.moveDownSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.moveUpSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.removeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.addSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.generalPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.firtsRowContainsColumnNamesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.delimiterGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.delimiterRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.delimiterTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.recordLengthTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.browseSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.fileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.previewPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.dataGridControl = new DevExpress.XtraGrid.GridControl();
			this.dataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.ignoreLinesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.previewGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.inputRichTextBox = new System.Windows.Forms.RichTextBox();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.previewLinesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.topBar = new DevExpress.XtraBars.Bar();
			this.saveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.loadBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.fieldsPanelControl)).BeginInit();
			this.fieldsPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fieldsGroupControl)).BeginInit();
			this.fieldsGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fieldsGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fieldsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
			this.buttonsPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.generalPanelControl)).BeginInit();
			this.generalPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.firtsRowContainsColumnNamesCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.delimiterGroupControl)).BeginInit();
			this.delimiterGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.delimiterRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordLengthTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.previewPanelControl)).BeginInit();
			this.previewPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ignoreLinesSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.previewGroupControl)).BeginInit();
			this.previewGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewLinesSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			this.SuspendLayout();
			// 
			// fieldsPanelControl
			// 
			this.fieldsPanelControl.Controls.Add(this.fieldsGroupControl);
			resources.ApplyResources(this.fieldsPanelControl, "fieldsPanelControl");
			this.fieldsPanelControl.Name = "fieldsPanelControl";
			// 
			// fieldsGroupControl
			// 
			this.fieldsGroupControl.Controls.Add(this.fieldsGridControl);
			this.fieldsGroupControl.Controls.Add(this.buttonsPanelControl);
			resources.ApplyResources(this.fieldsGroupControl, "fieldsGroupControl");
			this.fieldsGroupControl.Name = "fieldsGroupControl";
			// 
			// fieldsGridControl
			// 
			resources.ApplyResources(this.fieldsGridControl, "fieldsGridControl");
			this.fieldsGridControl.MainView = this.fieldsGridView;
			this.fieldsGridControl.Name = "fieldsGridControl";
			this.fieldsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.fieldsGridView});
			// 
			// fieldsGridView
			// 
			this.fieldsGridView.GridControl = this.fieldsGridControl;
			this.fieldsGridView.Name = "fieldsGridView";
			this.fieldsGridView.OptionsCustomization.AllowColumnMoving = false;
			this.fieldsGridView.OptionsCustomization.AllowFilter = false;
			this.fieldsGridView.OptionsCustomization.AllowGroup = false;
			this.fieldsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.fieldsGridView.OptionsCustomization.AllowSort = false;
			this.fieldsGridView.OptionsView.ShowGroupPanel = false;
			this.fieldsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.fieldsGridView_CustomDrawCell);
			this.fieldsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.fieldsGridView_CellValueChanging);
			// 
			// buttonsPanelControl
			// 
			this.buttonsPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.buttonsPanelControl.Controls.Add(this.moveDownSimpleButton);
			this.buttonsPanelControl.Controls.Add(this.moveUpSimpleButton);
			this.buttonsPanelControl.Controls.Add(this.removeSimpleButton);
			this.buttonsPanelControl.Controls.Add(this.addSimpleButton);
			resources.ApplyResources(this.buttonsPanelControl, "buttonsPanelControl");
			this.buttonsPanelControl.Name = "buttonsPanelControl";
			// 
			// moveDownSimpleButton
			// 
			this.moveDownSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.moveDownSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("moveDownSimpleButton.ImageOptions.Image")));
			resources.ApplyResources(this.moveDownSimpleButton, "moveDownSimpleButton");
			this.moveDownSimpleButton.Name = "moveDownSimpleButton";
			this.moveDownSimpleButton.Click += new System.EventHandler(this.moveDownSimpleButton_Click);
			// 
			// moveUpSimpleButton
			// 
			this.moveUpSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.moveUpSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("moveUpSimpleButton.ImageOptions.Image")));
			resources.ApplyResources(this.moveUpSimpleButton, "moveUpSimpleButton");
			this.moveUpSimpleButton.Name = "moveUpSimpleButton";
			this.moveUpSimpleButton.Click += new System.EventHandler(this.moveUpSimpleButton_Click);
			// 
			// removeSimpleButton
			// 
			this.removeSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.removeSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("removeSimpleButton.ImageOptions.Image")));
			resources.ApplyResources(this.removeSimpleButton, "removeSimpleButton");
			this.removeSimpleButton.Name = "removeSimpleButton";
			this.removeSimpleButton.Click += new System.EventHandler(this.removeSimpleButton_Click);
			// 
			// addSimpleButton
			// 
			this.addSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.addSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("addSimpleButton.ImageOptions.Image")));
			resources.ApplyResources(this.addSimpleButton, "addSimpleButton");
			this.addSimpleButton.Name = "addSimpleButton";
			this.addSimpleButton.Click += new System.EventHandler(this.addSimpleButton_Click);
			// 
			// generalPanelControl
			// 
			this.generalPanelControl.Controls.Add(this.firtsRowContainsColumnNamesCheckEdit);
			this.generalPanelControl.Controls.Add(this.delimiterGroupControl);
			this.generalPanelControl.Controls.Add(this.recordLengthTextEdit);
			this.generalPanelControl.Controls.Add(this.browseSimpleButton);
			this.generalPanelControl.Controls.Add(this.labelControl6);
			this.generalPanelControl.Controls.Add(this.labelControl1);
			this.generalPanelControl.Controls.Add(this.fileNameTextEdit);
			resources.ApplyResources(this.generalPanelControl, "generalPanelControl");
			this.generalPanelControl.Name = "generalPanelControl";
			// 
			// firtsRowContainsColumnNamesCheckEdit
			// 
			resources.ApplyResources(this.firtsRowContainsColumnNamesCheckEdit, "firtsRowContainsColumnNamesCheckEdit");
			this.firtsRowContainsColumnNamesCheckEdit.Name = "firtsRowContainsColumnNamesCheckEdit";
			this.firtsRowContainsColumnNamesCheckEdit.Properties.Caption = resources.GetString("firtsRowContainsColumnNamesCheckEdit.Properties.Caption");
			this.firtsRowContainsColumnNamesCheckEdit.CheckedChanged += new System.EventHandler(this.firtsRowContainsColumnNamesCheckEdit_CheckedChanged);
			// 
			// delimiterGroupControl
			// 
			this.delimiterGroupControl.Controls.Add(this.delimiterRadioGroup);
			this.delimiterGroupControl.Controls.Add(this.delimiterTextEdit);
			resources.ApplyResources(this.delimiterGroupControl, "delimiterGroupControl");
			this.delimiterGroupControl.Name = "delimiterGroupControl";
			// 
			// delimiterRadioGroup
			// 
			resources.ApplyResources(this.delimiterRadioGroup, "delimiterRadioGroup");
			this.delimiterRadioGroup.Name = "delimiterRadioGroup";
			this.delimiterRadioGroup.Properties.Columns = 3;
			this.delimiterRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("delimiterRadioGroup.Properties.Items"), resources.GetString("delimiterRadioGroup.Properties.Items1")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("delimiterRadioGroup.Properties.Items2"), resources.GetString("delimiterRadioGroup.Properties.Items3")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("delimiterRadioGroup.Properties.Items4"), resources.GetString("delimiterRadioGroup.Properties.Items5")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("delimiterRadioGroup.Properties.Items6"), resources.GetString("delimiterRadioGroup.Properties.Items7")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("delimiterRadioGroup.Properties.Items8"), resources.GetString("delimiterRadioGroup.Properties.Items9")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("delimiterRadioGroup.Properties.Items10"), resources.GetString("delimiterRadioGroup.Properties.Items11"))});
			this.delimiterRadioGroup.SelectedIndexChanged += new System.EventHandler(this.delimiterRadioGroup_SelectedIndexChanged);
			// 
			// delimiterTextEdit
			// 
			resources.ApplyResources(this.delimiterTextEdit, "delimiterTextEdit");
			this.delimiterTextEdit.Name = "delimiterTextEdit";
			this.delimiterTextEdit.Properties.MaxLength = 1;
			this.delimiterTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.delimiterTextEdit_EditValueChanging);
			// 
			// recordLengthTextEdit
			// 
			resources.ApplyResources(this.recordLengthTextEdit, "recordLengthTextEdit");
			this.recordLengthTextEdit.Name = "recordLengthTextEdit";
			this.recordLengthTextEdit.Properties.ReadOnly = true;
			// 
			// browseSimpleButton
			// 
			resources.ApplyResources(this.browseSimpleButton, "browseSimpleButton");
			this.browseSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.browseSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("browseSimpleButton.ImageOptions.Image")));
			this.browseSimpleButton.Name = "browseSimpleButton";
			this.browseSimpleButton.Click += new System.EventHandler(this.browseSimpleButton_Click);
			// 
			// labelControl6
			// 
			resources.ApplyResources(this.labelControl6, "labelControl6");
			this.labelControl6.Name = "labelControl6";
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// fileNameTextEdit
			// 
			resources.ApplyResources(this.fileNameTextEdit, "fileNameTextEdit");
			this.fileNameTextEdit.Name = "fileNameTextEdit";
			// 
			// previewPanelControl
			// 
			this.previewPanelControl.Controls.Add(this.dataGridControl);
			this.previewPanelControl.Controls.Add(this.labelControl3);
			this.previewPanelControl.Controls.Add(this.splitterControl2);
			resources.ApplyResources(this.previewPanelControl, "previewPanelControl");
			this.previewPanelControl.Name = "previewPanelControl";
			// 
			// dataGridControl
			// 
			resources.ApplyResources(this.dataGridControl, "dataGridControl");
			this.dataGridControl.MainView = this.dataGridView;
			this.dataGridControl.Name = "dataGridControl";
			this.dataGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.dataGridView});
			// 
			// dataGridView
			// 
			this.dataGridView.GridControl = this.dataGridControl;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.OptionsLayout.Columns.AddNewColumns = false;
			this.dataGridView.OptionsLayout.Columns.RemoveOldColumns = false;
			this.dataGridView.OptionsView.ColumnAutoWidth = false;
			this.dataGridView.OptionsView.ShowGroupPanel = false;
			this.dataGridView.OptionsView.ShowIndicator = false;
			this.dataGridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.dataGridView_ColumnWidthChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Name = "labelControl3";
			// 
			// splitterControl2
			// 
			resources.ApplyResources(this.splitterControl2, "splitterControl2");
			this.splitterControl2.Name = "splitterControl2";
			this.splitterControl2.TabStop = false;
			// 
			// splitterControl1
			// 
			resources.ApplyResources(this.splitterControl1, "splitterControl1");
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.TabStop = false;
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Name = "labelControl4";
			// 
			// ignoreLinesSpinEdit
			// 
			resources.ApplyResources(this.ignoreLinesSpinEdit, "ignoreLinesSpinEdit");
			this.ignoreLinesSpinEdit.Name = "ignoreLinesSpinEdit";
			this.ignoreLinesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ignoreLinesSpinEdit.Properties.IsFloatValue = false;
			this.ignoreLinesSpinEdit.Properties.Mask.EditMask = resources.GetString("ignoreLinesSpinEdit.Properties.Mask.EditMask");
			this.ignoreLinesSpinEdit.Properties.MaxValue = new decimal(new int[] {
			32000,
			0,
			0,
			0});
			this.ignoreLinesSpinEdit.ValueChanged += new System.EventHandler(this.ignoreLinesSpinEdit_ValueChanged);
			// 
			// previewGroupControl
			// 
			this.previewGroupControl.Controls.Add(this.previewPanelControl);
			this.previewGroupControl.Controls.Add(this.inputRichTextBox);
			this.previewGroupControl.Controls.Add(this.panelControl1);
			resources.ApplyResources(this.previewGroupControl, "previewGroupControl");
			this.previewGroupControl.Name = "previewGroupControl";
			// 
			// inputRichTextBox
			// 
			resources.ApplyResources(this.inputRichTextBox, "inputRichTextBox");
			this.inputRichTextBox.Name = "inputRichTextBox";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.previewLinesSpinEdit);
			this.panelControl1.Controls.Add(this.labelControl5);
			this.panelControl1.Controls.Add(this.ignoreLinesSpinEdit);
			this.panelControl1.Controls.Add(this.labelControl4);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// previewLinesSpinEdit
			// 
			resources.ApplyResources(this.previewLinesSpinEdit, "previewLinesSpinEdit");
			this.previewLinesSpinEdit.Name = "previewLinesSpinEdit";
			this.previewLinesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.previewLinesSpinEdit.Properties.IsFloatValue = false;
			this.previewLinesSpinEdit.Properties.Mask.EditMask = resources.GetString("previewLinesSpinEdit.Properties.Mask.EditMask");
			this.previewLinesSpinEdit.Properties.MaxValue = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			// 
			// labelControl5
			// 
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Name = "labelControl5";
			// 
			// barManager
			// 
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.topBar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.saveBarButtonItem,
			this.loadBarButtonItem});
			this.barManager.MaxItemId = 2;
			// 
			// topBar
			// 
			this.topBar.BarName = "topBar";
			this.topBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.topBar.DockCol = 0;
			this.topBar.DockRow = 0;
			this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.topBar.FloatLocation = new System.Drawing.Point(19, 157);
			this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.saveBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.loadBarButtonItem)});
			this.topBar.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.topBar, "topBar");
			// 
			// saveBarButtonItem
			// 
			resources.ApplyResources(this.saveBarButtonItem, "saveBarButtonItem");
			this.saveBarButtonItem.Enabled = false;
			this.saveBarButtonItem.Id = 0;
			this.saveBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveBarButtonItem.ImageOptions.Image")));
			this.saveBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("saveBarButtonItem.ImageOptions.LargeImage")));
			this.saveBarButtonItem.Name = "saveBarButtonItem";
			this.saveBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.saveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveBarButtonItem_ItemClick);
			// 
			// loadBarButtonItem
			// 
			resources.ApplyResources(this.loadBarButtonItem, "loadBarButtonItem");
			this.loadBarButtonItem.Enabled = false;
			this.loadBarButtonItem.Id = 1;
			this.loadBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("loadBarButtonItem.ImageOptions.Image")));
			this.loadBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("loadBarButtonItem.ImageOptions.LargeImage")));
			this.loadBarButtonItem.Name = "loadBarButtonItem";
			this.loadBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.loadBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadBarButtonItem_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Manager = this.barManager;
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Manager = this.barManager;
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Manager = this.barManager;
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Manager = this.barManager;
			// 
			// SchemaDefinitionControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.previewGroupControl);
			this.Controls.Add(this.generalPanelControl);
			this.Controls.Add(this.splitterControl1);
			this.Controls.Add(this.fieldsPanelControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "SchemaDefinitionControl";
			((System.ComponentModel.ISupportInitialize)(this.fieldsPanelControl)).EndInit();
			this.fieldsPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fieldsGroupControl)).EndInit();
			this.fieldsGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fieldsGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fieldsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
			this.buttonsPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.generalPanelControl)).EndInit();
			this.generalPanelControl.ResumeLayout(false);
			this.generalPanelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.firtsRowContainsColumnNamesCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.delimiterGroupControl)).EndInit();
			this.delimiterGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.delimiterRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.delimiterTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordLengthTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.previewPanelControl)).EndInit();
			this.previewPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ignoreLinesSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.previewGroupControl)).EndInit();
			this.previewGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewLinesSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
