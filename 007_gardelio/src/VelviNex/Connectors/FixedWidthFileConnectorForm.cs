/*
 * Dialog for choosing a fixed-width file and defining its column schema for import or export, with
 * the schema editing delegated to an embedded SchemaDefinitionControl. The control's validity
 * events switch the OK button on and off. The OK handler decides whether the dialog closes: for
 * import the file must exist and the schema must pass Valid(), and for export only the target
 * directory must exist.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using gardelio.App;
using gardelio.Data.FixedWidth;
using gardelio.Forms;

namespace VelviNex.Connectors
{
    /// <summary>
    /// Fixed width file form
    /// </summary>
    public class FixedWidthFileConnectorForm : OkCancelForm
    {
        /// <summary>
        /// Backing value for ForExport; it selects which check the OK handler applies.
        /// </summary>
        private bool forExport;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public FixedWidthFileConnectorForm()
        {
            InitializeComponent();

            // Keeps the OK button's enabled state in step with the schema control's validity as
            // the user edits.
            schemaDefinitionControl.OnChanged += onValidityChanged;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileName">file name to use in export or import process.</param>
        public FixedWidthFileConnectorForm(string fileName)
            : this()
        {
            // A name without a trailing dot gets ".prn" appended, so "orders" becomes "orders.prn"
            // and "report.txt" becomes "report.txt.prn". A name ending in "." is kept as given.
            if (!fileName.EndsWith("."))
            {
                fileName += ".prn";
            }
            // The file is always placed under Paths.Export, whatever the caller's name contains.
            schemaDefinitionControl.FixedWidthFile = new FixedWidthFile(Path.Combine(Paths.Export, fileName));
        }

        /// <summary>
        /// Get the FixedWidthFile
        /// </summary>
        public FixedWidthFile FixedWidthFile => schemaDefinitionControl.FixedWidthFile;

        /// <summary>
        /// Get or set the form for export.
        /// </summary>
        public bool ForExport
        {
            get => forExport;
            set => forExport = value;
        }

        private void onValidityChanged(bool valid)
        {
            ok_SimpleButton.Enabled = valid;
        }

        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            // Starting from None keeps the modal dialog open unless one of the checks below sets
            // OK, and also when FixedWidthFile is null.
            DialogResult = DialogResult.None;
            if (FixedWidthFile != null)
            {
                if (!ForExport)
                {
                    // Import needs an existing file and a schema that passes the control's own
                    // validation.
                    if (File.Exists(FixedWidthFile.FileName) && schemaDefinitionControl.Valid())
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // Export only checks that the parent directory exists; a file that does not
                    // exist yet is accepted.
                    var path = Path.GetDirectoryName(FixedWidthFile.FileName);
                    if (Directory.Exists(path))
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::VelviNex.Connectors.FixedWidthFileConnectorForm));
            this.schemaDefinitionControl = new gardelio.Data.FixedWidth.SchemaDefinitionControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            // 
            // ok_SimpleButton
            // 
            resources.ApplyResources(this.ok_SimpleButton, "ok_SimpleButton");
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
            // 
            // okCancelPanelControl
            // 
            resources.ApplyResources(this.okCancelPanelControl, "okCancelPanelControl");
            // 
            // schemaDefinitionControl
            // 
            resources.ApplyResources(this.schemaDefinitionControl, "schemaDefinitionControl");
            this.schemaDefinitionControl.FixedWidthFile = null;
            this.schemaDefinitionControl.Name = "schemaDefinitionControl";
            this.schemaDefinitionControl.TopRowsPreview = null;
            // 
            // FixedWidthFileConnectorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.schemaDefinitionControl);
            this.Name = "FixedWidthFileConnectorForm";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.schemaDefinitionControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the base form handles the rest.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SchemaDefinitionControl schemaDefinitionControl;
    }
}
