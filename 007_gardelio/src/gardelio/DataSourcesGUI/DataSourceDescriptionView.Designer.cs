namespace gardelio.DataSourcesGUI
{
  partial class DataSourceDescriptionView
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.labelName = new System.Windows.Forms.Label();
      this.labelInfo = new System.Windows.Forms.Label();
      this.labelColumnCount = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelName
      // 
      this.labelName.AutoSize = true;
      this.labelName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.labelName.Location = new System.Drawing.Point(4, 4);
      this.labelName.Name = "labelName";
      this.labelName.Size = new System.Drawing.Size(39, 13);
      this.labelName.TabIndex = 0;
      this.labelName.Text = "Name";
      // 
      // labelInfo
      // 
      this.labelInfo.AutoSize = true;
      this.labelInfo.Location = new System.Drawing.Point(4, 20);
      this.labelInfo.Name = "labelInfo";
      this.labelInfo.Size = new System.Drawing.Size(76, 13);
      this.labelInfo.TabIndex = 1;
      this.labelInfo.Text = "additional Info";
      // 
      // labelColumnCount
      // 
      this.labelColumnCount.AutoSize = true;
      this.labelColumnCount.Location = new System.Drawing.Point(4, 36);
      this.labelColumnCount.Name = "labelColumnCount";
      this.labelColumnCount.Size = new System.Drawing.Size(76, 13);
      this.labelColumnCount.TabIndex = 1;
      this.labelColumnCount.Text = "additional Info";
      // 
      // DataSourceDescriptionView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelColumnCount);
      this.Controls.Add(this.labelInfo);
      this.Controls.Add(this.labelName);
      this.Name = "DataSourceDescriptionView";
      this.Size = new System.Drawing.Size(470, 75);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.Label labelInfo;
    private System.Windows.Forms.Label labelColumnCount;
  }
}
