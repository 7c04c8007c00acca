/*
 * Edit form for a JSON source's URI and path, used for either import or export. The JsonUri and
 * JsonPath properties read straight from the text boxes. The "..." button fills the URI from a
 * file dialog, which is an open or save dialog depending on ForExport.
 */
using System;
using System.Windows.Forms;
using gardelio.Forms;

namespace gardelio.ConnectorsGUI
{
    public partial class JsonConnectorForm : OkCancelForm
    {
        /// <summary>
        /// These backing fields only echo the last value read or written; the text boxes are the
        /// real source.
        /// </summary>
        private string _jsonUri;
        private string _jsonPath;
        private bool _forExport;

        public JsonConnectorForm(string jsonUri, string jsonPath)
        {
            InitializeComponent();
            JsonUri = jsonUri;
            JsonPath = jsonPath;
        }

        public JsonConnectorForm() : this(string.Empty, string.Empty)
        {            
        }

        public string JsonUri
        {
            get
            {
                // The trimmed text is re-read on every get, so edits made in the form since the
                // last set are picked up.
                this._jsonUri = this.jsonUriTextEdit.Text.Trim();
                return this._jsonUri;
            }
            set
            {
                // A null value becomes an empty string, so the text box never receives null.
                this._jsonUri = value ?? string.Empty;
                this.jsonUriTextEdit.Text = this._jsonUri;
            }
        }

        public string JsonPath
        {
            get
            {
                this._jsonPath = this.jsonPathTextEdit.Text.Trim();
                return this._jsonPath;
            }
            set
            {
                this._jsonPath = value ?? string.Empty;
                this.jsonPathTextEdit.Text = this._jsonPath;
            }
        }

        public bool ForExport
        {
            get { return this._forExport; }
            set { this._forExport = value; }
        }

        private void openSimpleButton_Click(object sender, EventArgs e)
        {
            FileDialog fileDialog;

            // ForExport must be set before the button is clicked, because it picks the dialog type
            // at click time.
            if (!this.ForExport)
            {
                fileDialog = new OpenFileDialog();
            }
            else
            {
                fileDialog = new SaveFileDialog();
            }
          
            // Disposes whichever dialog was created, whether or not the user confirmed.
            using (fileDialog)
            {
                fileDialog.Filter = "JSON Files (*.json)|*.json|All Files (*.*)|*.*";
                // The chosen file name goes through the JsonUri setter and so replaces the text
                // box contents; cancelling leaves the URI unchanged.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                    this.JsonUri = fileDialog.FileName;
            }            
        }     
    }
}
