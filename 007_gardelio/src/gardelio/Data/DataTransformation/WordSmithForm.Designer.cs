namespace gardelio.Data.DataTransformation
{
    public class WordSmithForm : DevExpress.XtraEditors.XtraForm
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(WordSmithForm));

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private WordSmithControl wordSmithControl;

        #region Constructors

        public WordSmithForm(Matching.Project.DataSourceInfo dataSourceInfo, string fieldName, WordSmithVisualizator wordSmithVisualizator)
        {
            Log.Info("Wordsmith Form creating ...");
            InitializeComponent();

            wordSmithControl.DataSourceInfo = dataSourceInfo;
            wordSmithControl.FieldName = fieldName;
            wordSmithControl.WordSmithVisualizator = wordSmithVisualizator;
        }

        #endregion

        #region Properties

        public WordSmithControl.OnWordSmithChangedDelegate OnWordSmithChanged
        {
            get { return wordSmithControl.OnWordSmithChanged; }
            set { wordSmithControl.OnWordSmithChanged = value; }
        }

        public bool Empty
        {
            get
            {
                return false;
            }
        }

        internal WordSmithVisualizator WordSmithVisualizator
        {
            get { return wordSmithControl.WordSmithVisualizator; }
        }


        public bool IsWordSmithChanged
        {
            get { return wordSmithControl.IsWordSmithChanged; }
            set { wordSmithControl.IsWordSmithChanged = value; }
        }

        private bool IsProcessRunning
        {
            get { return wordSmithControl.IsProcessRunning; }
            set { wordSmithControl.IsProcessRunning = value; }
        }

        #endregion


        private void WordSmithForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Log.Info("Wordsmith closing ...");
            if (!wordSmithControl.Saved)
            {
                var dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(Globalization.Localizer.PopUps.SaveChanges.Text, Globalization.Localizer.PopUps.SaveChanges.Caption, System.Windows.Forms.MessageBoxButtons.YesNoCancel);

                e.Cancel = false;
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!wordSmithControl.SaveWithDialog(false))
                    {
                        e.Cancel = true;
                    }
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }

            if (IsProcessRunning && !e.Cancel)
            {
                DataEvents.TokenSource.Cancel();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wordSmithControl = new gardelio.Data.DataTransformation.WordSmithControl();
            this.SuspendLayout();
            // 
            // wordSmithControl
            // 
            this.wordSmithControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wordSmithControl.IsProcessRunning = false;
            this.wordSmithControl.IsWordSmithChanged = false;
            this.wordSmithControl.Location = new System.Drawing.Point(0, 0);
            this.wordSmithControl.Name = "wordSmithControl";
            this.wordSmithControl.Size = new System.Drawing.Size(969, 643);
            this.wordSmithControl.TabIndex = 0;
            this.wordSmithControl.WordSmithVisualizator = null;
            // 
            // WordSmithForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 643);
            this.Controls.Add(this.wordSmithControl);
            this.Name = "WordSmithForm";
            this.Text = "WordSmith";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WordSmithForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
