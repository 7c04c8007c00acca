/*
 * Moves the wizard's Finish, Next and Back command buttons sideways so they close the gap when the
 * Cancel button is hidden, and puts them back when it is shown. Init stores the four DevExpress
 * ButtonInfo objects, takes the shift as Cancel's X minus Next's X, and records each button's X as
 * its base position. Showing or hiding Cancel places the other three at base or base plus shift
 * before Cancel's visibility changes, while Back's visibility is toggled without moving anything.
 * Init has to come first, since positioning reads the stored buttons and bases;
 * UpdateButtonsPositions recaptures the bases after the wizard lays its buttons out again.
 */
namespace gardelio.ImportSourcesWizard.Helpers
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraWizard;

    //----------------------------------------------------------------------
    public class WizardButtonsHelper
    {
        //------------------------------------------------------------------
        private ButtonInfo _cancelButtonInfo;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public ButtonInfo CancelButtonInfo
        {
            get
            {
                return _cancelButtonInfo;
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private ButtonInfo _nextButtonInfo;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public ButtonInfo NextButtonInfo
        {
            get
            {
                return _nextButtonInfo;
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private ButtonInfo _backButtonInfo;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public ButtonInfo BackButtonInfo
        {
            get
            {
                return _backButtonInfo;
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private ButtonInfo _finishButtonInfo;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public ButtonInfo FinishButtonInfo
        {
            get
            {
                return _finishButtonInfo;
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private int _buttonsShiftX;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public int ButtonsShiftX
        {
            get
            {
                return _buttonsShiftX;
            }
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        int _cancelButtonX;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        int _nextButtonX;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        int _backButtonX;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        int _finishButtonX;
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public WizardButtonsHelper()
        {
            // The shift stays 0 until Init computes it from the button locations.
            _buttonsShiftX = 0;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void Init(ButtonInfo cancelButtonInfo, ButtonInfo nextButtonInfo, ButtonInfo backButtonInfo, ButtonInfo finishButtonInfo)
        {
            _cancelButtonInfo = cancelButtonInfo;
            _nextButtonInfo = nextButtonInfo;
            _backButtonInfo = backButtonInfo;
            _finishButtonInfo = finishButtonInfo;

            // With Cancel at X=400 and Next at X=320 the shift is 80, so hiding Cancel later moves
            // Finish, Next and Back 80 pixels to the right; Cancel and Next must be non-null here.
            _buttonsShiftX = _cancelButtonInfo.Location.X - _nextButtonInfo.Location.X;

            // The bases are taken right after the buttons are stored and before any shift, so they
            // describe the unshifted layout.
            UpdateInitialPositions();
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void Init(CustomizeCommandButtonsEventArgs e)
        {
            // The event's PrevButton is passed as the Back button.
            Init(e.CancelButton, e.NextButton, e.PrevButton, e.FinishButton);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void HideCancelButton()
        {
            SetCancelButtonVisibility(false);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void ShowCancelButton()
        {
            SetCancelButtonVisibility(true);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void HideBackButton()
        {
            SetBackButtonVisibility(false);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void ShowBackButton()
        {
            SetBackButtonVisibility(true);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void SetBackButtonVisibility(bool visible)
        {
            // A missing Back button is ignored; unlike Cancel, changing Back's visibility moves no
            // other button.
            if(_backButtonInfo == null)
            {
                return;
            }

            _backButtonInfo.Visible = visible;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        public void UpdateButtonsPositions()
        {
            // Cancel's visibility is read before the bases are refreshed, and a missing Cancel
            // counts as visible, meaning no shift; the three buttons are then placed from the new
            // bases, so with Cancel hidden they end at new base plus shift.
            var oldVisibilityState = _cancelButtonInfo?.Visible ?? true;
            UpdateInitialPositions();
            ShiftButtons(oldVisibilityState);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private void UpdateInitialPositions()
        {
            // All four buttons must be set by this point, since each Location is read without a
            // null check.
            _cancelButtonX = _cancelButtonInfo.Location.X;
            _nextButtonX = _nextButtonInfo.Location.X;
            _backButtonX = _backButtonInfo.Location.X;
            _finishButtonX = _finishButtonInfo.Location.X;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private void SetCancelButtonVisibility(bool visible)
        {
            if(_cancelButtonInfo == null)
            {
                return;
            }

            // The other buttons move first and Cancel's visibility changes after; with no Cancel
            // button stored, neither happens.
            ShiftButtons(visible);
            _cancelButtonInfo.Visible = visible;
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private void ShiftButtons(bool visible)
        {
            // Only Finish, Next and Back move; Cancel keeps its position whether shown or hidden.
            UpdateButtonLocation(_finishButtonInfo, _finishButtonX, visible);
            UpdateButtonLocation(_nextButtonInfo, _nextButtonX, visible);
            UpdateButtonLocation(_backButtonInfo, _backButtonX, visible);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private static void UpdateButtonLocation(ButtonInfo buttonInfo, int dx, int dy)
        {
            buttonInfo.Location = new Point(buttonInfo.Location.X + dx, buttonInfo.Location.Y + dy);
        }
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        private void UpdateButtonLocation(ButtonInfo buttonInfo, int baseX, bool visible)
        {
            // Visible gives shift 0 and hidden gives ButtonsShiftX, and the X is computed from the
            // stored base instead of the current position, so repeated hide calls do not push
            // buttons further; Y is kept from the ButtonInfo and the new point is set on the
            // underlying control.
            var shift = visible ? 0 : ButtonsShiftX;
            ((Control)buttonInfo.Button).Location = new Point(baseX + shift, buttonInfo.Location.Y);
        }
        //------------------------------------------------------------------
    }
    //----------------------------------------------------------------------
}
