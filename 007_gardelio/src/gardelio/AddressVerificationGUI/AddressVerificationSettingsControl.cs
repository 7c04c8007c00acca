/*
 * Presents the address verification output-column settings, shows data expiration, CASS version
 * and release date, and keeps the project's saved flag in step with edits. Assigning
 * AddressVerificationSettings wraps its output columns in a selectable list for the selection
 * control. When licensed, Activate forces output reprocessing if settings changed, records whether
 * the project was saved, and subscribes to SomethingChanged. Deactivate unsubscribes and runs the
 * same reprocessing check. Activate and Deactivate need to be paired, because each Activate adds
 * another handler. BindSettingsToScrollableControl builds one CheckEdit per output column; its
 * changes can be vetoed by the settings and are written back to the column setting.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardelio.AddressVerificationGUI {
	public partial class AddressVerificationSettingsControl : DevExpress.XtraEditors.XtraUserControl, IActivatable, IDeactivatable {
        private AddressVerification.AddressVerificationSettings _addressVerificationSettings;
        private Matching.Project.ProjectInfo _projectInfo;
        private DataGUI.ItemsSelector.SelectableItemList _itemList;
        private string _portableHashOnActivate = String.Empty;
        /// <summary>
        /// Starts as true so the project counts as saved until Activate captures the real state.
        /// </summary>
        private bool _projectSavedOnActivate = true;

        public event Func<bool> OnUserTryingToChangeSourceData;
        public event EventHandler TabActivated;

        public AddressVerificationSettingsControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Every assignment rebuilds the item list and rebinds the selection control. Null
        /// settings, or settings with null OutputColumnSettings, give an empty list instead of an
        /// exception.
        /// </summary>
        public AddressVerification.AddressVerificationSettings AddressVerificationSettings {
            get => _addressVerificationSettings;
            set {
                _addressVerificationSettings = value;
                if (_addressVerificationSettings?.OutputColumnSettings != null)
                    _itemList = new DataGUI.ItemsSelector.SelectableItemList(_addressVerificationSettings.OutputColumnSettings.ToList<AddressVerification.ISelectableItem>());
                else
                    _itemList = new DataGUI.ItemsSelector.SelectableItemList();

                itemsSelectionControl.AssignDataSource(_itemList);
            }
                
        }

        /// <summary>
        /// Holds ProjectInfo.IsSaved as captured by Activate. UpdateProjectSavedState reads it to
        /// decide whether it may overwrite that flag.
        /// </summary>
        private bool ProjectSavedOnActivate {
            get => _projectSavedOnActivate;
            set => _projectSavedOnActivate = value;
        }

        public Matching.Project.ProjectInfo ProjectInfo {
            get => _projectInfo;
            set => _projectInfo = value;
        }

        protected virtual void OnTabActivated() {
            TabActivated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Calls ForceOnOutputSettingsChanged only when SettingsChanged reports a difference, so
        /// unchanged settings cause no reprocessing.
        /// </summary>
        private void DoTransformationIfSettingsChanged() {
            if (AddressVerificationSettings.SettingsChanged()) {
                AddressVerificationSettings.ForceOnOutputSettingsChanged();
            }
        }

        /// <summary>
        /// Acts only if the project was saved at activation, so work that was already unsaved is
        /// never marked saved. Example: the project is saved and a box is checked, so
        /// SettingsChanged is true and IsSaved becomes false; if unchecking it makes
        /// SettingsChanged false, IsSaved returns to true.
        /// </summary>
        private void UpdateProjectSavedState() {
            if (ProjectSavedOnActivate) {
                ProjectInfo.IsSaved = !AddressVerificationSettings.SettingsChanged();
            }
        }

        private void UpdateReleaseDateTextBox() {
            try {
                string date = Data.DataTransformation.DiagramGenerator.GetReleaseDate(Matching.ApplicationSettings.AccuPath);
                // Inserts a dot after the fourth character, so "ABCDEF" becomes "ABCD.EF". A null
                // date gives an empty string through the null operators.
                releaseDateTextEdit.Text = date?.Insert(4, ".") ?? String.Empty;
            } catch (ArgumentNullException) {
                releaseDateTextEdit.Text = String.Empty;
            } catch (ArgumentOutOfRangeException) {
                releaseDateTextEdit.Text = String.Empty;
            }
        }

        public void Activate() {
            // Without this license flag the whole control is disabled and no SomethingChanged
            // handler is attached.
            if (Licensing.Registration.UseAdressVerification) {
                DoTransformationIfSettingsChanged();
                ProjectSavedOnActivate = ProjectInfo.IsSaved;

                AddressVerificationSettings.SomethingChanged += AddressVerificationSettings_SomethingChanged;
            } else {
                Enabled = false;
            }

            // The info fields are filled only when the data folders were found and verification is
            // not blocked.
            if (Licensing.Registration.IsAddressVerification && !Licensing.Registration.IsAvFoldersNotFound && !Licensing.Registration.IsAvBlocked) {
                DateTime dataExpirationDate = DateTime.Now;
                int dataExpirationDays = Data.DataTransformation.DiagramGenerator.GetDataExpirationDays(Matching.ApplicationSettings.AccuPath);
                // Adds the reported day count to today, so 30 days shows the date 30 days from now
                // followed by "(30 …)" in green.
                dataExpirationDate = DateTime.Now.AddDays(dataExpirationDays);

                DateTime dllExpirationDate = DateTime.Now;
                int dllExpirationDays = Data.DataTransformation.DiagramGenerator.GetDllExpirationDays(Matching.ApplicationSettings.AccuPath);
                dllExpirationDate = DateTime.Now.AddDays(dllExpirationDays);

                // HTML must be enabled so the <color> tag in the text renders rather than showing
                // literally.
                dataExpirationLabel.AllowHtmlString = true;
                dataExpirationLabel.Text = string.Format("{0} <color=green>({1} {2})</color>", dataExpirationDate.ToString("d"), dataExpirationDays, Properties.Resources.AddressVerificationSettingsControlDaysLeftText);
                cassVersionTextEdit.Text = AutoUpdate.DmeDownloadManager.GetCassFilesVersionFromRegistry();
                UpdateReleaseDateTextBox();
            }
            // Raised whenever the verification flag is set, even when the info fields above were
            // skipped.
            if (Licensing.Registration.IsAddressVerification)
                OnTabActivated();
        }

        private void AddressVerificationSettings_SomethingChanged(object sender, EventArgs e) {
            UpdateProjectSavedState();
        }

        public void Deactivate() {
            AddressVerificationSettings.SomethingChanged -= AddressVerificationSettings_SomethingChanged;
            DoTransformationIfSettingsChanged();
        }

        /// <summary>
        /// Lazily yields only the direct children that are CheckEdits; nested containers are not
        /// searched.
        /// </summary>
        private IEnumerable<CheckEdit> GetCheckEdits(Control parentControl) {
            foreach (var control in parentControl.Controls) {
                var checkEdit = control as CheckEdit;
                if (checkEdit != null) yield return checkEdit;
            }
        }

        public void BindSettingsToScrollableControl(DevExpress.XtraEditors.XtraScrollableControl scrollableControl) {
            var saveButtons = new List<DevExpress.XtraEditors.SimpleButton>();

            //Remove any existing checkbox and event
            foreach (var control in scrollableControl.Controls) {
                if (control is CheckEdit newCheckEdit) {
                    newCheckEdit.CheckedChanged -= NewCheckEdit_CheckedChanged;
                    newCheckEdit.EditValueChanging -= NewCheckEdit_EditValueChanging;
                    newCheckEdit.Tag = null;
                } else if (control is DevExpress.XtraEditors.SimpleButton saveButton) {
                    saveButtons.Add(saveButton);
                }
            }

            scrollableControl.Controls.Clear();
            foreach (var saveButton in saveButtons) scrollableControl.Controls.AddRange(saveButtons.ToArray());

            scrollableControl.VerticalScroll.Visible = true;

            var controlHeight = scrollableControl.Height;
            var controlWidth = scrollableControl.Width;
            var tabPageRight_left = 10;
            var tabPageRight_top = 50;
            var newCheckEdit_left = tabPageRight_left;
            var newCheckEdit_top = tabPageRight_top;
            var newCheckEdit_maxWidth = 0;
            // Output coloumn group settings
            var columnBoxCount = 0;
            var columnBoxRowCount = 8;
            // Ceiling division gives the number of items per column, which limits the layout to
            // eight columns. Example: 20 settings give (20+7)/8 = 3 per column, filling 7 columns;
            // zero settings give 0 and the loop never runs.
            var columnBoxItemCount = (_addressVerificationSettings.OutputColumnSettings.Count + columnBoxRowCount - 1) / columnBoxRowCount;
            foreach (var setting in _addressVerificationSettings.OutputColumnSettings) {
                // When a column is full, the next one starts right of the widest box so far plus a
                // 20-pixel gap, back at the top offset of 50.
                if (columnBoxCount >= columnBoxItemCount) {
                    columnBoxCount = 0;
                    newCheckEdit_left = newCheckEdit_left + newCheckEdit_maxWidth + 20;
                    newCheckEdit_top = tabPageRight_top;
                    newCheckEdit_maxWidth = 0;
                }
                
                var newCheckEdit = new DevExpress.XtraEditors.CheckEdit();
                newCheckEdit.Name = setting.CassOutputPart.ToString() + "CheckEdit";
                newCheckEdit.Text = setting.FieldName;
                // The Tag is how NewCheckEdit_CheckedChanged finds the setting to update.
                newCheckEdit.Tag = setting;
                newCheckEdit.Properties.AutoWidth = true;
                newCheckEdit.Left = newCheckEdit_left;
                newCheckEdit.Top = newCheckEdit_top;
                // The checked state is set before the handlers are attached, so the initial value
                // triggers neither a veto check nor a change notification.
                newCheckEdit.Checked = setting.Include;
                newCheckEdit_top = newCheckEdit_top + newCheckEdit.Height + 20;
                columnBoxCount++;
                if (newCheckEdit.Width > newCheckEdit_maxWidth) {
                    newCheckEdit_maxWidth = newCheckEdit.Width;
                }

                newCheckEdit.CheckedChanged += NewCheckEdit_CheckedChanged;
                newCheckEdit.EditValueChanging += NewCheckEdit_EditValueChanging;
                scrollableControl.Controls.Add(newCheckEdit);
            }
        }

        /// <summary>
        /// Starts with Change set to true and lets OnOutputSettingsChanging clear it. If it is
        /// cleared, cancelling the edit keeps the old checked state.
        /// </summary>
        private void NewCheckEdit_EditValueChanging(object sender, ChangingEventArgs e) {
            if (_addressVerificationSettings == null) return;
            var settingsChangingEventArgs = new AddressVerification.SettingsChangingEventArgs(true);

            _addressVerificationSettings.OnOutputSettingsChanging(settingsChangingEventArgs);

            e.Cancel = !settingsChangingEventArgs.Change;
        }

        /// <summary>
        /// Copies the new checked state into the tagged setting, then calls OnSomethingChanged.
        /// While the control is active, that path leads to the saved-state update.
        /// </summary>
        private void NewCheckEdit_CheckedChanged(object sender, EventArgs e) {
            if (_addressVerificationSettings == null) return;
            var changedEdit = sender as CheckEdit;
            if (changedEdit != null && changedEdit.Tag != null) {
                var changedSetting = changedEdit.Tag as AddressVerification.AddressVerificationOutputColumnSetting;
                if (changedSetting != null) {
                    changedSetting.Include = changedEdit.Checked;
                    _addressVerificationSettings.OnSomethingChanged();
                }
            }
        }
    }
}
