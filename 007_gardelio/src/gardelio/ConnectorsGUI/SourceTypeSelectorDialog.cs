/*
 * Shows a fixed-size OK/Cancel dialog that wraps a single SourceTypeSelectorControl and exposes
 * its selection as SourceType. The constructor stores the optional types to hide, builds the
 * layout, and then hands those types to the control, so they are gone from its list before it is
 * shown.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using gardelio.Data;
using gardelio.Forms;

namespace gardelio.ConnectorsGUI
{
	public class SourceTypeSelectorDialog : OkCancelForm
	{
		private IContainer components;
		private readonly IEnumerable<SourceDb> _sourcesToDisable;
		private SourceTypeSelectorControl SourceTypeSelectionControl;

		/// <summary>
		/// Null, the default, hides no types.
		/// </summary>
		public SourceTypeSelectorDialog(IEnumerable<SourceDb> sourcesToDisable = null)
		{
			this._sourcesToDisable = sourcesToDisable;
			this.InitializeComponent();
			this.DisableSources();
		}

		public SourceDb SourceType
		{
			get
			{
				return this.SourceTypeSelectionControl.SelectedSource;
			}
			set
			{
				this.SourceTypeSelectionControl.SelectedSource = value;
			}
		}

		private void DisableSources()
		{
			this.SourceTypeSelectionControl.DisableSources(this._sourcesToDisable);
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gardelio.ConnectorsGUI.SourceTypeSelectorDialog));
            this.SourceTypeSelectionControl = new SourceTypeSelectorControl();
			((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
			this.okCancelPanelControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// okCancelPanelControl
			// 
			this.okCancelPanelControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.okCancelPanelControl.Size = new System.Drawing.Size(557, 46);
			this.okCancelPanelControl.Location = new System.Drawing.Point(0, 99);
			// 
			// cancelSimpleButton
			// 
			this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
			this.cancelSimpleButton.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.cancelSimpleButton.Location = new System.Drawing.Point(451, 2);
			this.cancelSimpleButton.Size = new System.Drawing.Size(104, 42);
			// 
			// ok_SimpleButton
			// 
			this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
			// 
			// SourceTypeSelectionControl
			// 
			this.SourceTypeSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SourceTypeSelectionControl.ForExport = false;
			this.SourceTypeSelectionControl.Location = new System.Drawing.Point(0, 0);
			this.SourceTypeSelectionControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.SourceTypeSelectionControl.Name = "SourceTypeSelectionControl";
			this.SourceTypeSelectionControl.SelectedSource = gardelio.Data.SourceDb.MsSql;
			this.SourceTypeSelectionControl.Size = new System.Drawing.Size(557, 99);
			this.SourceTypeSelectionControl.TabIndex = 1;
			// 
			// SourceTypeSelectorDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(557, 145);
			this.Controls.Add(this.SourceTypeSelectionControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SourceTypeSelectorDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Data Source Type";
			this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
			this.Controls.SetChildIndex(this.SourceTypeSelectionControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
			this.okCancelPanelControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
