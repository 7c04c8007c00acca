using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.XtraGridHelper;

namespace VelviNex.Transformation
{
    /// <summary>
    /// Edits the strings to replace in a column: a grid of texts and their replacements, rows
    /// added and removed with the buttons. The form works on a copy, which CharactersToReplaceStorage
    /// returns once the form is closed with OK.
    /// </summary>
    public class StringsToReplaceForm : XtraForm
    {
        private readonly GridControl _gridControl = new GridControl();
        private readonly GridView _gridView = new GridView();
        private CharactersToReplaceStorage _storage = new CharactersToReplaceStorage();

        public StringsToReplaceForm()
        {
            Text = "Strings to Replace";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 300);

            _gridControl.MainView = _gridView;
            _gridControl.ViewCollection.Add(_gridView);
            _gridView.GridControl = _gridControl;
            _gridView.OptionsView.ShowGroupPanel = false;
            _gridControl.Dock = DockStyle.Fill;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var okButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            var removeButton = new SimpleButton { Text = "Remove" };
            var addButton = new SimpleButton { Text = "Add" };
            okButton.Click += (s, e) => _gridView.CloseEditor();
            removeButton.Click += (s, e) => RemoveFocusedRow();
            addButton.Click += (s, e) => AddRow();
            buttons.Controls.AddRange(new Control[] { cancelButton, okButton, removeButton, addButton });

            Controls.Add(_gridControl);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>The pairs edited: a copy of the storage given, the edited copy once the form is closed.</summary>
        public CharactersToReplaceStorage CharactersToReplaceStorage
        {
            get { return _storage; }
            set
            {
                _storage = value == null ? new CharactersToReplaceStorage() : value.Clone();
                _gridControl.DataSource = new VirtualListDynamic(_storage);
            }
        }

        private void AddRow()
        {
            _gridView.CloseEditor();
            _storage.Add(string.Empty, string.Empty);
            _gridControl.DataSource = new VirtualListDynamic(_storage);
            _gridView.FocusedRowHandle = _storage.Count - 1;
        }

        private void RemoveFocusedRow()
        {
            var row = _gridView.FocusedRowHandle;
            if (row < 0 || row >= _storage.Count)
            {
                return;
            }

            _storage.RemoveAt(row);
            _gridControl.DataSource = new VirtualListDynamic(_storage);
        }
    }
}
