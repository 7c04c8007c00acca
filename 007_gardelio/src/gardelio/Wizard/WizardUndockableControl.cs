/*
 * Wraps a DevExpress wizard so it can stay undocked, and mirrors page navigation onto an optional
 * step-progress control. Writes to Dock reach the base control only when EnableFillDocking is set.
 * Otherwise they are kept in a private field, and Anchor likewise lives in its own field.
 * Assigning StepsProgressControl copies the page titles into its Steps. The Next and Prev
 * overrides then set its selected step before the base class changes page. Next can be vetoed by
 * the CheckNextButtonClick delegate. The handler wired in the constructor scales and hides the
 * built-in command buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWizard;

namespace gardelio.Wizard
{
    public class WizardUndockableControl : WizardControl
    {
        /// <summary>
        /// Anchor reads and writes only this field, so the base control's anchoring is not changed
        /// through the property.
        /// </summary>
        AnchorStyles anchor;
        public DockStyle dock;

        [Browsable(true), Category("Data")]
        bool enableFillDocking;

        StepsProgressControl stepsProgressControl;

        private IContainer components;

        #region " Properties "

        [Browsable(true)]
        public override AnchorStyles Anchor
        {
            get { return anchor; }
            set { anchor = value; }
        }

        [Browsable(true)]
        public override DockStyle Dock
        {
            get
            {
                if (EnableFillDocking == true)
                {
                    return base.Dock;
                }
                return dock;
            }
            // With EnableFillDocking false the value is only stored, leaving the base layout
            // untouched.
            set
            {
                if (EnableFillDocking == true)
                {
                    base.Dock = value;
                }

                else
                {
                    dock = value;
                }
            }
        }

        public Boolean EnableFillDocking
        {
            get { return enableFillDocking; }
            set { enableFillDocking = value; }
        }

        [Browsable(true)]
        public StepsProgressControl StepsProgressControl
        {
            get 
            {
                return stepsProgressControl; 
            }
            set 
            { 
                // Step names are read from Pages at assignment time, so pages added or retitled
                // later appear only after the property is set again.
                stepsProgressControl = value;
                if (value != null)
                {
                    String[] stepNames = new String[Pages.Count];
                    for (int i = 0; i < Pages.Count; i++)
                    {
                        stepNames[i] = Pages[i].Text;
                    }

                    stepsProgressControl.Steps = stepNames;
                }
            }
        }

        public delegate Boolean CheckNextButtonClickDelegate(Object sender);

        /// <summary>
        /// Returning false cancels the move to the next page; when unset, Next always proceeds.
        /// </summary>
        public CheckNextButtonClickDelegate CheckNextButtonClick;

        protected override void OnNextButtonClick(object sender, EventArgs e)
        {
            if (CheckNextButtonClick != null)
            {
                if (!CheckNextButtonClick(this))
                {
                    return;//stop page flipping
                }
            }

            if (this.StepsProgressControl != null)
            {
                // This runs before the base moves the page, and selects the step two ahead of the
                // current index: leaving page 0 selects step 2. The check accepts indices up to
                // and including Steps.Length.
                int nextIndex = this.SelectedPageIndex + 2;
                if ((nextIndex >= 0) && (nextIndex <= this.StepsProgressControl.Steps.Length))
                {
                    this.StepsProgressControl.SelectedStepIndex = nextIndex;
                }
            }

            base.OnNextButtonClick(sender, e);
        }

        protected override void OnPrevButtonClick(object sender, EventArgs e)
        {
            if (this.StepsProgressControl != null)
            {
                // This runs before the base moves back, so the current index is used: leaving page
                // 3 selects step 3.
                int nextIndex = this.SelectedPageIndex;
                if ((nextIndex >= 0) && (nextIndex <= this.StepsProgressControl.Steps.Length))
                {
                    this.StepsProgressControl.SelectedStepIndex = nextIndex;
                }
            }

            base.OnPrevButtonClick(sender, e);
        }
        #endregion

        public WizardUndockableControl()
        {
            InitializeComponent();

            // EnableFillDocking is still false here, so this only sets the field and leaves base
            // docking alone.
            Dock = DockStyle.None;            
            CustomizeCommandButtons += WizardUndockableControl_CustomizeCommandButtons;
        }

        private void WizardUndockableControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            // Button heights are multiplied by this factor while widths are kept. Each
            // WizardButton among the direct child controls is then hidden.
            float stepY = 1.2f;

            WizardUndockableControl wizardForm = sender as WizardUndockableControl;

            for (int i = 0; i < wizardForm.Controls.Count; i++)
            {
                Control control = wizardForm.Controls[i];

                if (control is WizardButton)
                {
                    (control as WizardButton).Scale(new SizeF(1, stepY));

                    ((control as WizardButton).Visible) = false;
                }
            }
        }

        private void wizardButton_Paint(object sender, PaintEventArgs e)
        {
            // Fills the whole clip rectangle with light blue.
            Rectangle r = e.ClipRectangle;
            Graphics g = e.Graphics;

            SolidBrush redbrush = new SolidBrush(Color.LightBlue);
            SolidBrush bluebrush = new SolidBrush(Color.DarkBlue);

            g.FillRectangle(redbrush, r);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
