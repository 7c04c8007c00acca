using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace gardelio.Wizard
{
    public class SingleStepControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        int stepNumber = 1;
        readonly int deltaHeightPicture = 0;
        readonly int deltaHeightDescription = 0;
        bool active = false;

        public SingleStepControl()
        {
            this.InitializeComponent();
            this.deltaHeightPicture = this.pictureBox.Top - this.stepLabelControl.Top;
            this.deltaHeightDescription = this.descriptionLabelControl.Top - this.stepLabelControl.Top;

            this.pictureBox.Image = this.imageCollectionBlack.Images[0];
            this.reposition();
        }

        [Browsable(true)]
        public int StepNumber
        {
            get
            {
                return this.stepNumber;
            }
            set
            {
                if (value >= 1 && value <= 9)
                {
                    stepNumber = value;
                    this.settingsChanged();
                }
            }
        }

        [Browsable(true)]
        public bool Active
        {
            get
            {
                return this.active;
            }
            set
            {
                if (active != value)
                {
                    active = value;
                    this.settingsChanged();
                }
            }
        }

        [Browsable(true)]
        public String Description
        {
            get
            {
                return this.descriptionLabelControl.Text;
            }
            set
            {
                this.descriptionLabelControl.Text = value;
                this.reposition();
            }
        }


        void settingsChanged()
        {
            if (this.Active)
            {
                this.pictureBox.Image = this.imageCollectionOrange.Images[StepNumber - 1];
            }
            else
            {
                this.pictureBox.Image = this.imageCollectionBlack.Images[StepNumber - 1];
            }
        }

        void reposition()
        {
            int controlsHeight =
            this.descriptionLabelControl.Bottom - this.stepLabelControl.Top;
            int controlsWidth =
                Math.Max(this.descriptionLabelControl.Width, this.pictureBox.Width);
            this.MinimumSize = new Size(controlsWidth, controlsHeight);

            int unitedHeight =
                this.descriptionLabelControl.Bottom - this.stepLabelControl.Top;
            int delta = (this.Height - unitedHeight) / 2;

            this.stepLabelControl.Top = delta;
            this.pictureBox.Top = delta + this.deltaHeightPicture;
            this.descriptionLabelControl.Top = delta + this.deltaHeightDescription;

            this.stepLabelControl.Left =
                (this.Width - this.stepLabelControl.Width) / 2;
            this.pictureBox.Left =
                (this.Width - this.pictureBox.Width) / 2;
            this.descriptionLabelControl.Left =
                (this.Width - this.descriptionLabelControl.Width) / 2;
        }

        private void SingleStepControl_SizeChanged(object sender, EventArgs e)
        {
            this.reposition();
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleStepControl));
            this.imageCollectionOrange = new DevExpress.Utils.ImageCollection(this.components);
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.imageCollectionBlack = new DevExpress.Utils.ImageCollection(this.components);
            this.descriptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.stepLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionOrange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBlack)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollectionOrange
            // 
            this.imageCollectionOrange.ImageSize = new System.Drawing.Size(48, 48);
            this.imageCollectionOrange.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionOrange.ImageStream")));
            this.imageCollectionOrange.Images.SetKeyName(0, "Number 1.png");
            this.imageCollectionOrange.Images.SetKeyName(1, "Number 2.png");
            this.imageCollectionOrange.Images.SetKeyName(2, "Number 3.png");
            this.imageCollectionOrange.Images.SetKeyName(3, "Number 4.png");
            this.imageCollectionOrange.Images.SetKeyName(4, "Number 5.png");
            this.imageCollectionOrange.Images.SetKeyName(5, "Number 6.png");
            this.imageCollectionOrange.Images.SetKeyName(6, "Number 7.png");
            this.imageCollectionOrange.Images.SetKeyName(7, "Number 8.png");
            this.imageCollectionOrange.Images.SetKeyName(8, "Number 9.png");
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(37, 22);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(48, 48);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // imageCollectionBlack
            // 
            this.imageCollectionBlack.ImageSize = new System.Drawing.Size(48, 48);
            this.imageCollectionBlack.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionBlack.ImageStream")));
            this.imageCollectionBlack.Images.SetKeyName(0, "Number 1.png");
            this.imageCollectionBlack.Images.SetKeyName(1, "Number 2.png");
            this.imageCollectionBlack.Images.SetKeyName(2, "Number 3.png");
            this.imageCollectionBlack.Images.SetKeyName(3, "Number 4.png");
            this.imageCollectionBlack.Images.SetKeyName(4, "Number 5.png");
            this.imageCollectionBlack.Images.SetKeyName(5, "Number 6.png");
            this.imageCollectionBlack.Images.SetKeyName(6, "Number 7.png");
            this.imageCollectionBlack.Images.SetKeyName(7, "Number 8.png");
            this.imageCollectionBlack.Images.SetKeyName(8, "Number 9.png");
            // 
            // descriptionLabelControl
            // 
            this.descriptionLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLabelControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.descriptionLabelControl.Appearance.Options.UseFont = true;
            this.descriptionLabelControl.Appearance.Options.UseForeColor = true;
            this.descriptionLabelControl.Location = new System.Drawing.Point(21, 67);
            this.descriptionLabelControl.Name = "descriptionLabelControl";
            this.descriptionLabelControl.Size = new System.Drawing.Size(81, 16);
            this.descriptionLabelControl.TabIndex = 1;
            this.descriptionLabelControl.Text = "Record Type";
            // 
            // stepLabelControl
            // 
            this.stepLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepLabelControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.stepLabelControl.Appearance.Options.UseFont = true;
            this.stepLabelControl.Appearance.Options.UseForeColor = true;
            this.stepLabelControl.Location = new System.Drawing.Point(47, 7);
            this.stepLabelControl.Name = "stepLabelControl";
            this.stepLabelControl.Size = new System.Drawing.Size(29, 16);
            this.stepLabelControl.TabIndex = 2;
            this.stepLabelControl.Text = "step";
            // 
            // SingleStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.stepLabelControl);
            this.Controls.Add(this.descriptionLabelControl);
            this.Name = "SingleStepControl";
            this.Size = new System.Drawing.Size(131, 101);
            this.SizeChanged += new System.EventHandler(this.SingleStepControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionOrange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBlack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ImageCollection imageCollectionOrange;
        private PictureBox pictureBox;
        private ImageCollection imageCollectionBlack;
        private DevExpress.XtraEditors.LabelControl descriptionLabelControl;
        private DevExpress.XtraEditors.LabelControl stepLabelControl;
    }
}
