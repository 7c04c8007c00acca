/*
 * A wizard footer control whose back, next and cancel buttons each log their click through
 * LogHelper and then re-raise it as the matching public event, so a hosting page drives navigation
 * without touching the buttons. The boolean properties let the host enable or hide individual
 * buttons.
 */
using System;
using System.ComponentModel;
using VelviNex.Core.Helpers;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;

namespace gardelio.Wizard
{
    public partial class NextBackCancelControl : DevExpress.XtraEditors.XtraUserControl
    {
        public NextBackCancelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so every instance shares this logger.
        /// </summary>
        private static readonly Log Log = LogManager.GetLogger(typeof(NextBackCancelControl));



        /// <summary>
        /// Reads and writes the designer-created button directly, so it only works after the
        /// constructor's InitializeComponent call.
        /// </summary>
        public bool NextEnabled
        {
            set { this.nextButton.Enabled = value; }
            get { return this.nextButton.Enabled; }
        }

        public bool BackEnabled
        {
            set { this.backButton.Enabled = value; }
            get { return this.backButton.Enabled; }
        }
        public bool NextVisible
        {
            set { this.nextButton.Visible = value; }
            get { return this.nextButton.Visible; }
        }
        [Browsable(true)]
        public event EventHandler NextClick;
        [Browsable(true)]
        public event EventHandler BackClick;
        [Browsable(true)]
        public event EventHandler CancelClick;

        /// <summary>
        /// Shows or hides the whole control, not a single button.
        /// </summary>
        public bool IsVisible
        {
            set { base.Visible = value; }
            get { return base.Visible; }
        }

        /// <summary>
        /// The forwarded sender is the clicked button, not this control.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            LogHelper.Click(Log, "nextButton");
            // With no subscriber the click is still logged but otherwise ignored.
            if (NextClick != null)
                NextClick(sender, e);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            LogHelper.Click(Log, "backButton");
            if (BackClick != null)
                BackClick(sender, e);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            LogHelper.Click(Log, "cancelButton");
            if (CancelClick != null)
                CancelClick(sender, e);
        }
    }
}
