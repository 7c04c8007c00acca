/*
 * Asks the user how to handle a pattern whose name is already taken. The constructor shows the
 * name and prefills the new-name box. Rename closes with OK only when a regexp service finds no
 * pattern by the typed name; otherwise it rewrites the message and stays open. Skip closes with
 * Ignore.
 */
using System;

namespace PatternBuilder.RegularExpressions
{
	public class PatternExistsDialog : PatternBuilder.Dialogs.BaseDialog
	{
		public PatternExistsDialog(string patternName, bool isSingle)
		{
			this.InitializeComponent();
			this.messageLabel.Text = string.Format(Native.InitializeString(-1177700144), patternName, string.Empty);
			// With isSingle true, skip and abort are hidden, leaving rename and the base dialog's
			// buttons.
			this.abortButton.Visible = !isSingle;
			this.skipButton.Visible = !isSingle;
			// The box starts with the clashing name, so pressing rename without editing finds it
			// taken and keeps the dialog open.
			this.NewName = patternName;
		}

		public string NewName
		{
			get
			{
				return this.newNameTextBox.Text;
			}
			set
			{
				this.newNameTextBox.Text = value;
			}
		}

		private void SkipButton_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Ignore;
		}

		private void RenameButton_Click(object sender, System.EventArgs e)
		{
			using (PatternBuilder.BusinessLayer.Services.IRegexpService regexpService = PatternBuilder.BusinessLayer.Services.ServiceFactory.CreateRegexpService(false))
			{
				// A null lookup means the typed name is free; the service is disposed when the
				// handler returns.
				if (regexpService.GetRegexpByName(this.NewName) == null)
				{
					base.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
				else
				{
					this.messageLabel.Text = string.Format(Native.InitializeString(-1177700332), this.NewName, string.Empty);
					// None keeps the dialog open and lets the user try another name (the rename
					// button has no result of its own: under Mono it would close the dialog first).
					base.DialogResult = System.Windows.Forms.DialogResult.None;
				}
			}
		}

		private void AbortButton_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Abort;
		}

		/// <summary>
		/// Designer components are released only on explicit disposal, then the base dialog cleans
		/// up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PatternExistsDialog));
			this.messageLabel = new DevExpress.XtraEditors.LabelControl();
			this.skipButton = new DevExpress.XtraEditors.SimpleButton();
			this.renameButton = new DevExpress.XtraEditors.SimpleButton();
			this.newNameLabel = new System.Windows.Forms.Label();
			this.newNameTextBox = new System.Windows.Forms.TextBox();
			this.abortButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)this.ErrorProvider).BeginInit();
			base.SuspendLayout();
			((DevExpress.Utils.ImageOptions)this.OkButton.ImageOptions).Image = (System.Drawing.Image)componentResourceManager.GetObject(Native.InitializeString(-1177687078));
			componentResourceManager.ApplyResources(this.OkButton, Native.InitializeString(-1177687093));
			((DevExpress.Utils.ImageOptions)this.CancelButton.ImageOptions).Image = (System.Drawing.Image)componentResourceManager.GetObject(Native.InitializeString(-1177687289));
			componentResourceManager.ApplyResources(this.CancelButton, Native.InitializeString(-1177687048));
			componentResourceManager.ApplyResources(this.messageLabel, Native.InitializeString(-1177700265));
			this.messageLabel.Name = Native.InitializeString(-1177700265);
			componentResourceManager.ApplyResources(this.skipButton, Native.InitializeString(-1177700252));
			this.skipButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.skipButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			((DevExpress.Utils.ImageOptions)this.skipButton.ImageOptions).Image = (System.Drawing.Image)componentResourceManager.GetObject(Native.InitializeString(-1177700235));
			this.skipButton.Name = Native.InitializeString(-1177700252);
			this.skipButton.Click += new System.EventHandler(this.SkipButton_Click);
			componentResourceManager.ApplyResources(this.renameButton, Native.InitializeString(-1177699951));
			this.renameButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			((DevExpress.Utils.ImageOptions)this.renameButton.ImageOptions).Image = (System.Drawing.Image)componentResourceManager.GetObject(Native.InitializeString(-1177699908));
			this.renameButton.Name = Native.InitializeString(-1177699951);
			this.renameButton.Click += new System.EventHandler(this.RenameButton_Click);
			componentResourceManager.ApplyResources(this.newNameLabel, Native.InitializeString(-1177699882));
			this.newNameLabel.Name = Native.InitializeString(-1177699882);
			componentResourceManager.ApplyResources(this.newNameTextBox, Native.InitializeString(-1177699861));
			this.newNameTextBox.Name = Native.InitializeString(-1177699861);
			componentResourceManager.ApplyResources(this.abortButton, Native.InitializeString(-1177699852));
			this.abortButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.abortButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			((DevExpress.Utils.ImageOptions)this.abortButton.ImageOptions).Image = (System.Drawing.Image)componentResourceManager.GetObject(Native.InitializeString(-1177700096));
			this.abortButton.Name = Native.InitializeString(-1177699852);
			this.abortButton.Click += new System.EventHandler(this.AbortButton_Click);
			componentResourceManager.ApplyResources(this, Native.InitializeString(-1177687263));
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.newNameTextBox);
			base.Controls.Add(this.newNameLabel);
			base.Controls.Add(this.abortButton);
			base.Controls.Add(this.renameButton);
			base.Controls.Add(this.skipButton);
			base.Controls.Add(this.messageLabel);
			base.Name = Native.InitializeString(-1177700037);
			base.Controls.SetChildIndex(this.OkButton, 0);
			base.Controls.SetChildIndex(this.CancelButton, 0);
			base.Controls.SetChildIndex(this.messageLabel, 0);
			base.Controls.SetChildIndex(this.skipButton, 0);
			base.Controls.SetChildIndex(this.renameButton, 0);
			base.Controls.SetChildIndex(this.abortButton, 0);
			base.Controls.SetChildIndex(this.newNameLabel, 0);
			base.Controls.SetChildIndex(this.newNameTextBox, 0);
			((System.ComponentModel.ISupportInitialize)this.ErrorProvider).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.LabelControl messageLabel;

		private DevExpress.XtraEditors.SimpleButton skipButton;

		private DevExpress.XtraEditors.SimpleButton renameButton;

		private System.Windows.Forms.Label newNameLabel;

		private System.Windows.Forms.TextBox newNameTextBox;

		private DevExpress.XtraEditors.SimpleButton abortButton;
	}
}
