/*
 * Lets the user pick a source unit and a target unit, using two combo boxes filled from
 * UnitConverter. BindFromSource must run first to fill the source list. Each source change
 * rebuilds the target list from the conversions allowed for that source and keeps the old target
 * if it is still allowed. The From and To properties turn the no-unit label into null and back,
 * and every change of either box raises ConversionChanged.
 */
namespace PatternBuilder.Output
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;

    using PatternBuilder.Converter;

    public class ConversionControl : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components;
        private LabelControl FromLabel;
        private ComboBoxEdit FromComboBox;
        private LabelControl ToLabel;
        private ComboBoxEdit ToComboBox;
        protected DXErrorProvider ErrorProvider;

        public event EventHandler ConversionChanged;
        private void OnConversionChanged(EventArgs e) => ConversionChanged?.Invoke(this, e);

        public string From
        {
            get
            {
                string val = (string)FromComboBox.EditValue;
                // The no-unit entry reads as null, so callers never see the label itself.
                return val == UnitConverter.NoUnitLbl ? null : val;
            }
            set
            {
                FromComboBox.EditValue = value ?? UnitConverter.NoUnitLbl;
            }
        }

        public string To
        {
            get
            {
                string val = (string)ToComboBox.EditValue;
                return val == UnitConverter.NoUnitLbl ? null : val;
            }
            set
            {
                ToComboBox.EditValue = value ?? UnitConverter.NoUnitLbl;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ConversionControl()
        {
            this.InitializeComponent();
        }

        public bool ValidateUserInput()
        {
            // Only a chosen source with no target is an error; no source at all, or both set,
            // passes. Passing null to SetError clears an earlier warning.
            bool hasError = (To == null) && (From != null);

            this.ErrorProvider.SetError(this.ToComboBox, hasError ? "Please select the unit to convert to." : null, ErrorType.Warning);

            return !hasError;
        }

        /// <summary>
        /// Bind the list of unit names.
        /// </summary>
        public void BindFromSource()
        {
            FromComboBox.Properties.Items.Clear();

            var bindingUnits = new List<string>() { UnitConverter.NoUnitLbl };
            bindingUnits.AddRange(UnitConverter.Units.Select(u => u.UnitName));

            FromComboBox.Properties.Items.AddRange(bindingUnits);

            // When this changes the source value, the change handler runs UpdateTo, which leaves
            // the target list holding only the no-unit entry.
            this.From = UnitConverter.NoUnitLbl;
        }

        private void UpdateTo()
        {
            // Read before the items are cleared, so the old target can be kept if the new source
            // still offers it; otherwise the target falls back to no unit.
            string selectedToValue = this.To;

            this.ToComboBox.Properties.Items.Clear();

            var bindingUnits = new List<string>() { UnitConverter.NoUnitLbl };
            UnitDescriptior start = UnitConverter.Units[this.From];
            // With no unit found for the source, the target list holds only the no-unit entry and
            // is disabled.
            if (start == null)
            {
                this.ToComboBox.Properties.Items.AddRange(bindingUnits);
                this.To = UnitConverter.NoUnitLbl;
                this.ToComboBox.Enabled = false;
                return;
            }

            List<UnitDescriptior> convertibleUnits = UnitConverter.GetAllowedConversions(start);
            bindingUnits.AddRange(convertibleUnits.Select(u => u.UnitName));

            this.ToComboBox.Properties.Items.AddRange(bindingUnits);
            this.To = bindingUnits.Contains(selectedToValue) ? selectedToValue : UnitConverter.NoUnitLbl;
            this.ToComboBox.Enabled = true;
        }

        private void FromComboBox_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateTo();
            // Setting To inside UpdateTo can already have raised ConversionChanged, so one source
            // change may raise it twice.
            this.OnConversionChanged(EventArgs.Empty);
        }

        private void ToComboBox_EditValueChanged(object sender, EventArgs e)
        {
            this.OnConversionChanged(EventArgs.Empty);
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
            this.FromLabel = new LabelControl();
            this.FromComboBox = new ComboBoxEdit();
            this.ToLabel = new LabelControl();
            this.ToComboBox = new ComboBoxEdit();
            this.ErrorProvider = new DXErrorProvider();
            ((ISupportInitialize)this.FromComboBox.Properties).BeginInit();
            ((ISupportInitialize)this.ToComboBox.Properties).BeginInit();
            ((ISupportInitialize)this.ErrorProvider).BeginInit();
            this.SuspendLayout();
            // 
            // FromLabel
            // 
            this.FromLabel.Location = new System.Drawing.Point(3, 3);
            this.FromLabel.Name = "FromLabel";
            this.FromLabel.Size = new System.Drawing.Size(28, 13);
            this.FromLabel.TabIndex = 9;
            this.FromLabel.Text = "From:";
            // 
            // FromComboBox
            // 
            this.FromComboBox.Location = new System.Drawing.Point(37, 0);
            this.FromComboBox.Name = "FromComboBox";
            this.FromComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.FromComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.FromComboBox.Size = new System.Drawing.Size(150, 20);
            this.FromComboBox.TabIndex = 7;
            this.FromComboBox.EditValueChanged += new EventHandler(this.FromComboBox_EditValueChanged);
            // 
            // ToLabel
            // 
            this.ToLabel.Location = new System.Drawing.Point(193, 3);
            this.ToLabel.Name = "ToLabel";
            this.ToLabel.Size = new System.Drawing.Size(16, 13);
            this.ToLabel.TabIndex = 10;
            this.ToLabel.Text = "To:";
            // 
            // ToComboBox
            // 
            this.ToComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ToComboBox.Location = new System.Drawing.Point(215, 0);
            this.ToComboBox.Name = "ToComboBox";
            this.ToComboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.ToComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.ToComboBox.Size = new System.Drawing.Size(150, 20);
            this.ToComboBox.TabIndex = 8;
            this.ToComboBox.EditValueChanged += new EventHandler(this.ToComboBox_EditValueChanged);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // ConversionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FromLabel);
            this.Controls.Add(this.FromComboBox);
            this.Controls.Add(this.ToLabel);
            this.Controls.Add(this.ToComboBox);
            this.Name = "ConversionControl";
            this.Size = new System.Drawing.Size(365, 20);
            ((ISupportInitialize)this.FromComboBox.Properties).EndInit();
            ((ISupportInitialize)this.ToComboBox.Properties).EndInit();
            ((ISupportInitialize)this.ErrorProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
