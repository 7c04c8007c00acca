using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace gardelio.ApplicationSettingsGui
{
    // The settings class, not the namespace gardelio.ApplicationSettings that the enclosing namespace would find first.
    using ApplicationSettings = gardelio.Matching.ApplicationSettings;

    /// <summary>
    /// The free space the data and temp drives must keep, in GB and in percent of the drive; a
    /// value that is not a number of its kind is marked as an error.
    /// </summary>
    public class MinHdSpaceUserControl : XtraUserControl
    {
        private readonly TextEdit _dataGbTextEdit = new TextEdit();
        private readonly TextEdit _dataPercentsTextEdit = new TextEdit();
        private readonly TextEdit _tempGbTextEdit = new TextEdit();
        private readonly TextEdit _tempPercentsTextEdit = new TextEdit();

        public MinHdSpaceUserControl()
        {
            DxErrorProvider = new DXErrorProvider();
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
            table.Controls.Add(new Label { Text = "Minimum free space", AutoSize = true }, 0, 0);
            table.Controls.Add(new Label { Text = "GB", AutoSize = true }, 1, 0);
            table.Controls.Add(new Label { Text = "%", AutoSize = true }, 2, 0);
            table.Controls.Add(new Label { Text = "Data drive", AutoSize = true }, 0, 1);
            table.Controls.Add(_dataGbTextEdit, 1, 1);
            table.Controls.Add(_dataPercentsTextEdit, 2, 1);
            table.Controls.Add(new Label { Text = "Temp drive", AutoSize = true }, 0, 2);
            table.Controls.Add(_tempGbTextEdit, 1, 2);
            table.Controls.Add(_tempPercentsTextEdit, 2, 2);
            Controls.Add(table);
            foreach (var textEdit in new[] { _dataGbTextEdit, _dataPercentsTextEdit, _tempGbTextEdit, _tempPercentsTextEdit })
                textEdit.EditValueChanged += (sender, e) => Validate((TextEdit)sender);
        }

        /// <summary>The errors of the values typed.</summary>
        public DXErrorProvider DxErrorProvider { get; }

        public int MinFreeSpaceOnDriveInGB
        {
            get => int.Parse(_dataGbTextEdit.Text);
            set => _dataGbTextEdit.Text = value.ToString();
        }

        public double MinFreeSpaceOnDriveInPercents
        {
            get => double.Parse(_dataPercentsTextEdit.Text);
            set => _dataPercentsTextEdit.Text = value.ToString();
        }

        public int MinFreeSpaceOnTempDriveInGB
        {
            get => int.Parse(_tempGbTextEdit.Text);
            set => _tempGbTextEdit.Text = value.ToString();
        }

        public double MinFreeSpaceOnTempDriveInPercents
        {
            get => double.Parse(_tempPercentsTextEdit.Text);
            set => _tempPercentsTextEdit.Text = value.ToString();
        }

        /// <summary>Shows the saved settings.</summary>
        public void Init()
        {
            MinFreeSpaceOnDriveInGB = ApplicationSettings.MinFreeSpaceOnDriveInGB;
            MinFreeSpaceOnDriveInPercents = ApplicationSettings.MinFreeSpaceOnDriveInPercents;
            MinFreeSpaceOnTempDriveInGB = ApplicationSettings.MinFreeSpaceOnTempDriveInGB;
            MinFreeSpaceOnTempDriveInPercents = ApplicationSettings.MinFreeSpaceOnTempDriveInPercents;
        }

        /// <summary>Keeps the values shown in the settings.</summary>
        public void SetSpaceApplicationSettings()
        {
            ApplicationSettings.MinFreeSpaceOnDriveInGB = MinFreeSpaceOnDriveInGB;
            ApplicationSettings.MinFreeSpaceOnDriveInPercents = MinFreeSpaceOnDriveInPercents;
            ApplicationSettings.MinFreeSpaceOnTempDriveInGB = MinFreeSpaceOnTempDriveInGB;
            ApplicationSettings.MinFreeSpaceOnTempDriveInPercents = MinFreeSpaceOnTempDriveInPercents;
        }

        /// <summary>GB is a whole number, percent a number from 0 to 100.</summary>
        private void Validate(TextEdit textEdit)
        {
            var valid = textEdit == _dataGbTextEdit || textEdit == _tempGbTextEdit
                ? int.TryParse(textEdit.Text, out var gb) && gb >= 0
                : double.TryParse(textEdit.Text, out var percents) && percents >= 0 && percents <= 100;
            DxErrorProvider.SetError(textEdit, valid ? string.Empty : "Not a valid amount.");
        }
    }
}
