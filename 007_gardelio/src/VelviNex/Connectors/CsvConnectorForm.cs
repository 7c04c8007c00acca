using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using gardelio.App;
using gardelio.Connectors.Csv;
using gardelio.ConnectorsGUI;
using gardelio.Data;
using gardelio.Forms;

namespace VelviNex.Connectors
{
    /// <summary>
    /// Delimited text file form: the file (several files to import as one source), whether the
    /// first line names the columns, the delimiter, the comment prefix, the encoding and how
    /// values are quoted.
    /// </summary>
    public class CsvConnectorForm : OkCancelForm
    {
        private static readonly string[] Delimiters = { ",", ";", "{TAB}", "|" };

        private readonly TextBox fileTextBox;
        private readonly CheckBox hasHeadersCheckBox;
        private readonly ComboBox delimiterComboBox;
        private readonly TextBox commentTextBox;
        private readonly ComboBox encodingComboBox;
        private readonly CheckBox enclosedInQuotesCheckBox;
        private readonly CheckBox useQuotationCheckBox;
        private string[] _fileNames = new string[0];
        private bool _forExport;

        public CsvConnectorForm()
        {
            Text = "Delimited text file";
            ClientSize = new Size(480, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            fileTextBox = new TextBox { Location = new Point(110, 12), Size = new Size(310, 20) };
            var browseButton = new Button { Text = "...", Location = new Point(426, 11), Size = new Size(42, 22) };
            browseButton.Click += BrowseButton_Click;
            hasHeadersCheckBox = new CheckBox { Text = "The first line holds the column names", Checked = true, Location = new Point(110, 40), AutoSize = true };
            delimiterComboBox = new ComboBox { Location = new Point(110, 66), Size = new Size(150, 21) };
            delimiterComboBox.Items.AddRange(Delimiters);
            delimiterComboBox.Text = Delimiters[0];
            var customDelimiterButton = new Button { Text = "...", Location = new Point(266, 65), Size = new Size(42, 22) };
            customDelimiterButton.Click += CustomDelimiterButton_Click;
            commentTextBox = new TextBox { Location = new Point(110, 94), Size = new Size(150, 20) };
            encodingComboBox = new ComboBox { Location = new Point(110, 122), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            encodingComboBox.Items.AddRange(new object[] { "utf-8", "utf-16", "windows-1252", "iso-8859-1", "us-ascii" });
            encodingComboBox.SelectedIndex = 0;
            enclosedInQuotesCheckBox = new CheckBox { Text = "Values may be enclosed in double quotes", Checked = true, Location = new Point(110, 150), AutoSize = true };
            useQuotationCheckBox = new CheckBox { Text = "Enclose every written value in double quotes", Location = new Point(110, 174), AutoSize = true, Visible = false };

            Controls.AddRange(new Control[]
            {
                Caption("File:", 15), fileTextBox, browseButton, hasHeadersCheckBox, Caption("Delimiter:", 69), delimiterComboBox,
                customDelimiterButton, Caption("Comment prefix:", 97), commentTextBox, Caption("Encoding:", 125), encodingComboBox,
                enclosedInQuotesCheckBox, useQuotationCheckBox
            });
            ok_SimpleButton.Click += Ok_SimpleButton_Click;
        }

        /// <summary>The form for an export into the given file.</summary>
        public CsvConnectorForm(string fileName)
            : this()
        {
            FileName = fileName;
        }

        /// <summary>An export writes one file, which need not exist yet, and may quote every value.</summary>
        public bool ForExport
        {
            get { return _forExport; }
            set
            {
                _forExport = value;
                useQuotationCheckBox.Visible = value;
            }
        }

        /// <summary>The (first) file chosen.</summary>
        public string FileName
        {
            get { return FileNames.FirstOrDefault() ?? string.Empty; }
            set { FileNames = string.IsNullOrEmpty(value) ? new string[0] : new[] { value }; }
        }

        /// <summary>The files chosen; several files are read one after another as one source.</summary>
        public string[] FileNames
        {
            get { return _fileNames; }
            private set
            {
                _fileNames = value;
                fileTextBox.Text = string.Join("; ", value);
            }
        }

        public bool HasHeaders => hasHeadersCheckBox.Checked;

        /// <summary>The delimiter, with placeholders such as {TAB} turned into their characters.</summary>
        public string Delimiter => StringWithSpecialSymbolsHelper.FromSpecialString(delimiterComboBox.Text);

        public string Comment => commentTextBox.Text;

        public string EncodingName => encodingComboBox.Text;

        public bool EnclosedInQuotes => enclosedInQuotesCheckBox.Checked;

        public bool UseQuotation => useQuotationCheckBox.Checked;

        private Label Caption(string text, int y)
        {
            return new Label { Text = text, Location = new Point(12, y), AutoSize = true };
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            var kind = ForExport ? VisitedPathKind.Save : VisitedPathKind.InputFile;
            FileDialog dialog = ForExport ? (FileDialog)new SaveFileDialog() : new OpenFileDialog { Multiselect = true };
            using (dialog)
            {
                dialog.Filter = "Delimited text files (*.csv, *.txt)|*.csv;*.txt|All files (*.*)|*.*";
                dialog.InitialDirectory = PathsHelper.GetLastVisitedPath(kind, SourceDb.CSV);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                FileNames = dialog.FileNames;
                PathsHelper.SetLastVisitedPath(Path.GetDirectoryName(dialog.FileName), kind, SourceDb.CSV);
            }
        }

        private void CustomDelimiterButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new CsvDelimiterSettingsDialog { Delimiter = delimiterComboBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    delimiterComboBox.Text = dialog.Delimiter;
            }
        }

        /// <summary>The form closes with OK only when the files can be read (or, for an export, written) and the delimiter is set.</summary>
        private void Ok_SimpleButton_Click(object sender, EventArgs e)
        {
            string problem = null;
            // A file typed in the box replaces the one given or browsed.
            if (fileTextBox.Text.Trim() != string.Join("; ", FileNames) && fileTextBox.Text.Trim().Length > 0)
                FileName = fileTextBox.Text.Trim();
            if (FileNames.Length == 0)
                problem = "Choose a file.";
            else if (!ForExport && FileNames.Any(f => !File.Exists(f)))
                problem = "The file '" + FileNames.First(f => !File.Exists(f)) + "' does not exist.";
            else if (ForExport && !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(FileName))))
                problem = "The folder of '" + FileName + "' does not exist.";
            else if (Delimiter.Length == 0)
                problem = "Choose a delimiter.";
            else if (!IsKnownEncoding(EncodingName))
                problem = "Unknown encoding '" + EncodingName + "'.";

            if (problem != null)
            {
                DialogResult = DialogResult.None;
                DevExpress.XtraEditors.XtraMessageBox.Show(problem, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static bool IsKnownEncoding(string name)
        {
            try
            {
                Encoding.GetEncoding(name);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
