/*
 * Shows an OK/Cancel dialog with three DevExpress lookups where the user picks Excel format ids
 * for integers, dates/times and floating-point values. Two fixed FormatItem arrays supply the
 * choices: the numeric array backs both the integer and floating-point lookups, and the date/time
 * array backs the third. The constructor builds the controls, then binds each lookup to its array
 * and preselects its smallest id. Callers read or set the choices through three int properties,
 * whose setters replace unknown ids with 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace gardelio.Export
{
    public class ExcelExportSettingsForm : gardelio.Forms.OkCancelForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl numericFormatLabel;
        private DevExpress.XtraEditors.LabelControl dateTimeFormatLabel;
        private DevExpress.XtraEditors.LookUpEdit NumericFormatLookup;
        private DevExpress.XtraEditors.LookUpEdit DateTimeFormatLookup;
        private DevExpress.XtraEditors.LabelControl floatingPointLabel;
        private DevExpress.XtraEditors.LookUpEdit FloatingPointLookup;

        /// <summary>
        /// Each Id is the value a lookup stores and the properties return; Name is the text shown
        /// in the list.
        /// </summary>
        private readonly FormatItem[] _numericFormats = new[]
        {
            new FormatItem { Id = 0, Name = "General", Sample = "12.0" },
            new FormatItem { Id = 12, Name = "Scientific (2 Digits After Point)", Sample = "1.00E-09" },
            new FormatItem { Id = 13, Name = "Number (2 Decimals After Point)", Sample = "3.14" },
            new FormatItem { Id = 14, Name = "Number (3 Decimals After Point)", Sample = "3.145" },
            new FormatItem { Id = 15, Name = "Number with Quote Prefix", Sample = "000001" },
            new FormatItem { Id = 16, Name = "Number with 1000 Separator", Sample = "12,345,678,910.11" },
            new FormatItem { Id = 17, Name = "Scientific (5 Digits After Point)", Sample = "1.12345+06" }
        };

        //Details: http://www.ozgrid.com/Excel/CustomFormats.htm#NumberFormatCodes
        private readonly FormatItem[] _dateTimeFormats = new[]
        {
            new FormatItem { Id = 1, Name = "General (m/dd/yyyy)", Sample = "3/14/2012" },
            new FormatItem { Id = 2, Name = "Date+Time (m/d/yyyy h:mm)", Sample = "6/27/1987 23:23" },
            new FormatItem { Id = 3, Name = "Date (d-mmm-yy)", Sample="12-May-73" },
            new FormatItem { Id = 4, Name = "Full Date", Sample ="Tuesday, April 16, 2019"},
            new FormatItem { Id = 5, Name = "Date (m/dd/yy)", Sample = "4/16/19"},
            new FormatItem { Id = 6, Name = "Date (mm/dd/yy)", Sample = "04/16/19"},
            new FormatItem { Id = 7, Name = "Date (dd-Mmm-yy)", Sample ="16-Apr-19"},
            new FormatItem { Id = 8, Name = "Date (mmmm dd, yyyy)", Sample ="April 16, 2019"},
            new FormatItem { Id = 9, Name = "Date (m/dd/yy h:mm AM/PM)", Sample ="6/27/87 11:23 PM"},
            new FormatItem { Id = 10, Name = "Date (m/dd/yy h:mm)", Sample ="6/27/87 23:23"},
            new FormatItem { Id = 11, Name = "Date (m/dd/yyyy)", Sample ="6/27/1987"}
        };

        public ExcelExportSettingsForm()
        {
            // Must run before PopulateLookups, since the lookup controls it binds are created
            // here.
            InitializeComponent();
            PopulateLookups();
        }

        public int NumericFormatId
        {
            // The cast expects an int in EditValue; the setters and InitLookup store ints, and a
            // user pick yields the Id value member.
            get { return (int)NumericFormatLookup.EditValue; }
            set { NumericFormatLookup.EditValue = GetValidValueOrDefault(_numericFormats, value); }
        }

        public int DateTimeFormatId
        {
            get { return (int)DateTimeFormatLookup.EditValue; }
            set { DateTimeFormatLookup.EditValue = GetValidValueOrDefault(_dateTimeFormats, value); }
        }

        public int FloatingPointFormatId
        {
            get { return (int) FloatingPointLookup.EditValue; }
            // Validated against the numeric list, the same list the floating-point lookup is bound
            // to.
            set { FloatingPointLookup.EditValue = GetValidValueOrDefault(_numericFormats, value); }
        }

        /// <summary>
        /// Returns id only if some item has it, else defaultValue; for example, 5 against the
        /// numeric list finds no match and gives 0 ("General").
        /// </summary>
        private int GetValidValueOrDefault(FormatItem[] items, int id, int defaultValue = 0)
        {
            return items.FirstOrDefault(i => i.Id == id)?.Id ?? defaultValue;
        }

        private void PopulateLookups()
        {
            InitLookup(NumericFormatLookup, _numericFormats);
            InitLookup(DateTimeFormatLookup, _dateTimeFormats);
            InitLookup(FloatingPointLookup, _numericFormats);
        }

        /// <summary>
        /// Binds one lookup so it shows Name and stores Id, then preselects the smallest Id: 0 for
        /// the numeric list, 1 for the date/time list.
        /// </summary>
        private void InitLookup(DevExpress.XtraEditors.LookUpEdit lookUpEdit, FormatItem[] formatItems)
        {
            lookUpEdit.Properties.ValueMember = "Id";
            lookUpEdit.Properties.DisplayMember = "Name";
            lookUpEdit.Properties.DataSource = formatItems;
            // A null array gives 0, but an empty array makes Min throw InvalidOperationException.
            var minId = formatItems?.Min(fi => fi.Id) ?? 0;
            lookUpEdit.EditValue = minId;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelExportSettingsForm));
            this.numericFormatLabel = new DevExpress.XtraEditors.LabelControl();
            this.dateTimeFormatLabel = new DevExpress.XtraEditors.LabelControl();
            this.NumericFormatLookup = new DevExpress.XtraEditors.LookUpEdit();
            this.DateTimeFormatLookup = new DevExpress.XtraEditors.LookUpEdit();
            this.floatingPointLabel = new DevExpress.XtraEditors.LabelControl();
            this.FloatingPointLookup = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericFormatLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFormatLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FloatingPointLookup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 98);
            this.okCancelPanelControl.Size = new System.Drawing.Size(536, 37);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(445, 2);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.ImageOptions.Image")));
            // 
            // numericFormatLabel
            // 
            this.numericFormatLabel.Location = new System.Drawing.Point(12, 12);
            this.numericFormatLabel.Name = "numericFormatLabel";
            this.numericFormatLabel.Size = new System.Drawing.Size(77, 13);
            this.numericFormatLabel.TabIndex = 1;
            this.numericFormatLabel.Text = "Integer Format:";
            // 
            // dateTimeFormatLabel
            // 
            this.dateTimeFormatLabel.Location = new System.Drawing.Point(12, 38);
            this.dateTimeFormatLabel.Name = "dateTimeFormatLabel";
            this.dateTimeFormatLabel.Size = new System.Drawing.Size(86, 13);
            this.dateTimeFormatLabel.TabIndex = 2;
            this.dateTimeFormatLabel.Text = "DateTime Format:";
            // 
            // NumericFormatLookup
            // 
            this.NumericFormatLookup.Location = new System.Drawing.Point(139, 9);
            this.NumericFormatLookup.Name = "NumericFormatLookup";
            this.NumericFormatLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.NumericFormatLookup.Size = new System.Drawing.Size(385, 20);
            this.NumericFormatLookup.TabIndex = 3;
            // 
            // DateTimeFormatLookup
            // 
            this.DateTimeFormatLookup.Location = new System.Drawing.Point(139, 35);
            this.DateTimeFormatLookup.Name = "DateTimeFormatLookup";
            this.DateTimeFormatLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateTimeFormatLookup.Size = new System.Drawing.Size(385, 20);
            this.DateTimeFormatLookup.TabIndex = 4;
            // 
            // floatingPointLabel
            // 
            this.floatingPointLabel.Location = new System.Drawing.Point(12, 64);
            this.floatingPointLabel.Name = "floatingPointLabel";
            this.floatingPointLabel.Size = new System.Drawing.Size(106, 13);
            this.floatingPointLabel.TabIndex = 5;
            this.floatingPointLabel.Text = "Floating Point Format:";
            // 
            // FloatingPointLookup
            // 
            this.FloatingPointLookup.Location = new System.Drawing.Point(139, 61);
            this.FloatingPointLookup.Name = "FloatingPointLookup";
            this.FloatingPointLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FloatingPointLookup.Size = new System.Drawing.Size(385, 20);
            this.FloatingPointLookup.TabIndex = 6;
            // 
            // ExcelExportSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 135);
            this.Controls.Add(this.FloatingPointLookup);
            this.Controls.Add(this.floatingPointLabel);
            this.Controls.Add(this.DateTimeFormatLookup);
            this.Controls.Add(this.NumericFormatLookup);
            this.Controls.Add(this.dateTimeFormatLabel);
            this.Controls.Add(this.numericFormatLabel);
            this.Name = "ExcelExportSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel Output Format Settings";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.numericFormatLabel, 0);
            this.Controls.SetChildIndex(this.dateTimeFormatLabel, 0);
            this.Controls.SetChildIndex(this.NumericFormatLookup, 0);
            this.Controls.SetChildIndex(this.DateTimeFormatLookup, 0);
            this.Controls.SetChildIndex(this.floatingPointLabel, 0);
            this.Controls.SetChildIndex(this.FloatingPointLookup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericFormatLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateTimeFormatLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FloatingPointLookup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Plain holder for one choice; Sample is not bound to any lookup column here.
        /// </summary>
        private class FormatItem
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Sample { get; set; }
        }
    }
}
