using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace VelviNex.Common.UI.Forms
{
    /// <summary>
    /// Shows a wait form over the parent form and sets the wait cursor for as long as the instance
    /// lives. Dispose closes the form and restores the earlier cursor, so use it in a using block.
    /// </summary>
    public class CustomWaitForm : IDisposable
    {
        /// <summary>
        ///     Gets or sets the wait form caption
        /// </summary>
        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                _splashScreenManager.SetWaitFormCaption(caption);
            }
        }

        /// <summary>
        ///     Gets or sets the wait form description
        /// </summary>
        public string Description
        {
            get => description;
            set
            {
                description = value;
                _splashScreenManager.SetWaitFormDescription(description);
            }
        }

        /// <summary>
        ///     Gets or sets the closing delay of wait form (in seconds)
        /// </summary>
        public int ClosingDelay
        {
            get => closingDelay;
            set
            {
                closingDelay = value;
                _splashScreenManager.Properties.ClosingDelay = closingDelay;
            }
        }

        /// <summary>
        /// The wait form is closed before the manager is disposed, and the cursor is put back last.
        /// </summary>
        public void Dispose()
        {
            _splashScreenManager.CloseWaitForm();
            _splashScreenManager.Dispose();
            _parentForm = null;
            Cursor.Current = _previousCration;
        }

        #region Private Members

        private Form _parentForm;
        private string caption;
        private string description;
        private int closingDelay;
        private readonly SplashScreenManager _splashScreenManager;
        private readonly Cursor _previousCration;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="CustomWaitForm" /> class.
        /// </summary>
        /// <param name="parentForm">The parent form.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="description">The description.</param>
        /// <param name="closingDelay">The closing delay.</param>
        public CustomWaitForm(Form parentForm, string caption = null, string description = null, int closingDelay = 500)
        {
            _parentForm = parentForm;
            this.closingDelay = closingDelay;

            // The cursor is captured before it changes so that Dispose can restore it.
            _previousCration = Cursor.Current;
            _splashScreenManager =
                new SplashScreenManager(_parentForm, typeof(CommonWaitForm), true, true, this.closingDelay);
            _splashScreenManager.ShowWaitForm();
            Cursor.Current = Cursors.WaitCursor;

            var manager = new ComponentResourceManager(typeof(CommonWaitForm));
            // The setters push values to the open wait form, so they run only after ShowWaitForm.
            // A null argument falls back to the CommonWaitForm resource strings.
            Caption = caption ?? manager.GetString("lbCaption.Text");
            Description = description ?? manager.GetString("pictureEdit1.Tag");
            // Assigning through the property also copies the delay into the manager's Properties.
            ClosingDelay = closingDelay;
        }

        #endregion
    }
}
