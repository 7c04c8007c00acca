/*
 * Loads application-wide settings from ApplicationSettings into the form's editors when it is
 * built, and writes them back in SaveSettings when OK is clicked. Each path editor is checked on
 * Validating by a chain that first rejects invalid characters and then checks that the folder or
 * file exists; DisplayPathError records the result in pathErrorProvider, and the closing handler
 * reads it to keep the form open. Changing the projects or data path asks the user first and moves
 * matching files, and DataPathChanging is raised before a data move starts. DataPathChanged is
 * raised once a new data path is stored. The chosen language is held in _selectedCulture until the
 * settings are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using gardelio.Data.Clean;

using VelviNex.Core.Helpers;

using gardelio.App;
using gardelio.DataSources;
using gardelio.Forms;
using gardelio.Globalization;
using gardelio.IO;
using gardelio.Matching;

namespace gardelio.ApplicationSettingsGui
{
    // The settings class, not the namespace gardelio.ApplicationSettings that the enclosing namespace would find first.
    using ApplicationSettings = gardelio.Matching.ApplicationSettings;

    /// <summary>
    /// Form, that allows to configure the application.
    /// </summary>
    public partial class ApplicationSettingsForm : OkCancelForm
    {
        /// <summary>
        /// Logger for this type, used to record button clicks in closeAppButton_Click and
        /// findAccuZipSimpleButton_Click.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once in the constructor; when true, InitControls disables the data path and temp
        /// data path editors, so those two settings cannot change while a project is open.
        /// </summary>
        private readonly bool ProjectIsOpen = false;
        /// <summary>
        /// Set to true in Load and cleared by every language TextChanged, so the first text change
        /// after Load (the one caused by Load setting SelectedIndex) shows no hint, and later
        /// changes do.
        /// </summary>
        private bool _appSettingsFormJustOpened;
        /// <summary>
        /// Two-letter ISO language name of the selected language item, written by
        /// SelectedValueChanged and handed to the culture manager in SetAppLanguage; it stays null
        /// until a selection event fires.
        /// </summary>
        private string _selectedCulture;

        /// <summary>
        /// Creates an instance of <see cref="ApplicationSettingsForm"/>.
        /// </summary>
        /// <param name="projectIsOpen">
        ///  Indicates whether the project is opened or not.
        ///  If project is opened, then the Data Path will be disabled. It is necessary, because the project can use the different
        ///  Data Path. The project is the only one proper context for using the Data Path. The Data Path is relative to the project location.
        /// </param>
        public ApplicationSettingsForm(bool projectIsOpen)
        {
            // Must run first, because InitControls writes into the controls that it creates.
            InitializeComponent();
            // Assigned before InitControls, which reads it to decide which path editors are
            // enabled.
            ProjectIsOpen = projectIsOpen;

            InitControls();
        }

        /// <summary>
        /// Occurs when data path is changed.
        /// </summary>
        public event EventHandler<DataPathChangedEventArgs> DataPathChanged;

        /// <summary>
        /// Occurs when data path is changing.
        /// </summary>
        public event EventHandler<EventArgs> DataPathChanging;

        /// <summary>
        /// Raises the <see cref="DataPathChanging"/> event.
        /// </summary>
        protected void OnDataPathChanging()
        {
            // Raised by MoveDataFiles after the user confirms and before any file is moved; with
            // no subscribers this call does nothing.
            DataPathChanging?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="DataPathChanged"/> event.
        /// </summary>
        protected void OnDataPathChanged(string oldPath, string newPath)
        {
            // The arguments carry the stored data path from before and after the change, both read
            // in SaveSettings.
            if (DataPathChanged != null)
            {
                DataPathChangedEventArgs args =
                    new DataPathChangedEventArgs(oldPath, newPath);

                DataPathChanged(this, args);
            }
        }

        /// <summary>
        /// Copies stored values into the editors. AssignSkinName runs against the skin list loaded
        /// from the form's resources, before PopulateSkinComboBox replaces that list with the skins
        /// that SkinManager knows.
        /// </summary>
        private void InitControls()
        {
            AssignSkinName();
            tempDataPathTextEdit.Text = ApplicationSettings.TempDataPath;
            projectsPathTextEdit.Text = ApplicationSettings.ProjectsPath;
            emailTextEdit.Text = ApplicationSettings.Email;
            updatesToggleSwitch.EditValue = ApplicationSettings.CheckForUpdates;

            dataPathTextEdit.Text = ApplicationSettings.DataPath;
            // The chained assignment gives both editors the same state, so they are enabled only
            // when no project is open.
            dataPathTextEdit.Enabled = tempDataPathTextEdit.Enabled = !ProjectIsOpen;

            // Address and geo paths are shown only when the registration allows address
            // verification; otherwise their panel is removed from view.
            if (Licensing.Registration.IsAddressVerification)
            {
                addressDataPathTextEdit.Text = ApplicationSettings.AccuPath;
                geoDataPathTextEdit.Text = ApplicationSettings.GeoCodePath;

                // Runs every child's Validating handler at once, so an inaccessible path is marked
                // and the red note shows as soon as the form opens.
                this.ValidateChildren();
            }
            else
            {
                // The form shrinks by the panel's height before the panel is hidden, so no empty
                // band is left where it was.
                Height -= this.addressPanel.Height;
                addressPanel.Visible = false;
            }

            minHdSpaceUserControl.Init();
            PopulateSkinComboBox();
            PopulateLanguageComboBox();
        }

        /// <summary>
        /// Looks for the stored skin name among the combo items, ignoring case, and shows the
        /// stored spelling if it is found. A null, empty or unknown name falls through to the fixed
        /// default, because Equals never matches it.
        /// </summary>
        private void AssignSkinName()
        {
            string settingsSkinName = ApplicationSettings.SkinName;

            foreach (object item in skinsComboBoxEdit.Properties.Items)
            {
                string itemValue = item as string;
                if (!String.IsNullOrEmpty(itemValue) && itemValue.Equals(settingsSkinName, StringComparison.OrdinalIgnoreCase))
                {
                    skinsComboBoxEdit.Text = settingsSkinName;
                    return;
                }
            }

            skinsComboBoxEdit.Text = "DevExpress Style";
        }

        /// <summary>
        /// Clears the items and adds one per skin container registered in the default SkinManager,
        /// in the collection's order.
        /// </summary>
        private void PopulateSkinComboBox()
        {
            DevExpress.Skins.SkinContainerCollection skinCollection = DevExpress.Skins.SkinManager.Default.Skins;

            skinsComboBoxEdit.Properties.Items.Clear();

            foreach (DevExpress.Skins.SkinContainer skinContainer in skinCollection)
            {
                skinsComboBoxEdit.Properties.Items.Add(skinContainer.SkinName);
            }
        }

        /// <summary>
        /// Appends one item per available culture and does not clear first, so it relies on running
        /// once, from InitControls. The item value is the two-letter ISO name, and the image index
        /// counts up from 0, so the n-th culture shows the n-th image in flagsImageCollection. A
        /// culture with an empty Name is labelled "English"; others show their native name
        /// title-cased by the current culture, e.g. "español" becomes "Español".
        /// </summary>
        private void PopulateLanguageComboBox()
        {
            var items = languageImageComboBoxEdit.Properties.Items;
            int imageIndex = 0;

            foreach (var culture in Localizer.AvailableCultures)
            {
                var displayCulture = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(culture.NativeName);
                var label = string.IsNullOrEmpty(culture.Name) ? "English" : displayCulture;
                items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(label, culture.TwoLetterISOLanguageName, imageIndex++));
            }

            languageImageComboBoxEdit.Properties.SmallImages = flagsImageCollection;
        }

        /// <summary>
        /// Returns true only when the typed projects path differs from the stored one and should be
        /// stored. It first tries to create the new folder. If both folders are accessible, the
        /// result is whether MoveProjectFiles succeeded. If only the new one is accessible, the
        /// path is changed without moving anything. If the new folder is not accessible, the result
        /// is false.
        /// </summary>
        private bool ChangeProjectsPath()
        {
            string newProjectsPath = projectsPathTextEdit.Text;
            string oldProjectsPath = ApplicationSettings.ProjectsPath;

            if (!newProjectsPath.PathsAreEqual(oldProjectsPath))
            {
                IOHelper.CreateDirectoryIfNotExist(newProjectsPath);

                if (IOHelper.FolderAccessible(newProjectsPath) && IOHelper.FolderAccessible(oldProjectsPath))
                {
                    return MoveProjectFiles(oldProjectsPath, newProjectsPath);
                }
                else if (!IOHelper.FolderAccessible(oldProjectsPath) && IOHelper.FolderAccessible(newProjectsPath))
                {
                    // Old path does not exists, and new path is accissible. Path must be changed.
                    return true;
                }
            }

            // Path must not be changed.
            return false;
        }

        /// <summary>
        /// Uses the same decision as ChangeProjectsPath, except that no folder is created, so a new
        /// data path is accepted only if it is already accessible.
        /// </summary>
        private bool ChangeDataPath()
        {
            string newDataPath = dataPathTextEdit.Text;
            string oldDataPath = ApplicationSettings.DataPath;

            if (!newDataPath.PathsAreEqual(oldDataPath))
            {
                if (IOHelper.FolderAccessible(newDataPath) && IOHelper.FolderAccessible(oldDataPath))
                {
                    return MoveDataFiles(oldDataPath, newDataPath);
                }
                else if (!IOHelper.FolderAccessible(oldDataPath) && IOHelper.FolderAccessible(newDataPath))
                {
                    // Old path does not exists, and new path is accissible. Path must be changed.
                    return true;
                }
            }

            // Path must not be changed.
            return false;
        }

        /// <summary>
        /// Applies the settings in order: projects path, data path, temp path, skin, email, address
        /// paths, space limits and language; only then does ApplicationSettings.Save persist them.
        /// A rejected path change leaves the typed text in place, and DoValidate re-runs that
        /// editor's checks so its error mark matches the text.
        /// </summary>
        private void SaveSettings()
        {
            if (ChangeProjectsPath())
            {
                ApplicationSettings.ProjectsPath = projectsPathTextEdit.Text;
            }
            else
            {
                projectsPathTextEdit.DoValidate();
            }

            if (ChangeDataPath())
            {
                // The old value is read before it is overwritten, so the event can report both
                // paths.
                var oldDataPath = ApplicationSettings.DataPath;
                ApplicationSettings.DataPath = dataPathTextEdit.Text;

                OnDataPathChanged(oldDataPath, ApplicationSettings.DataPath);
            }
            else
            {
                dataPathTextEdit.DoValidate();
            }

            // Apply TempDataPath changes, if it was changed.
            CorrectTempDataPath();

            ApplicationSettings.SkinName = skinsComboBoxEdit.Text;
            ApplicationSettings.Email = emailTextEdit.Text;

            if (Licensing.Registration.IsAddressVerification)
            {
                ApplicationSettings.AccuPath = addressDataPathTextEdit.Text;
                ApplicationSettings.GeoCodePath = geoDataPathTextEdit.Text;
            }

            minHdSpaceUserControl.SetSpaceApplicationSettings();

            // The language is stored by a separate culture manager, not through
            // ApplicationSettings.
            SetAppLanguage();
            ApplicationSettings.Save();

            // Refreshing the folders files counter (reads the real path from ApplicationSettings).
            pathTextEdit_Validating(projectsPathTextEdit, new CancelEventArgs() { Cancel = false });
            // Each call gets a fresh CancelEventArgs whose result is ignored, so these calls only
            // refresh error marks and the red note.
            pathTextEdit_Validating(tempDataPathTextEdit, new CancelEventArgs() { Cancel = false });
            pathTextEdit_Validating(dataPathTextEdit, new CancelEventArgs() { Cancel = false });
        }

        /// <summary>
        /// Decides which temp path to store by comparing it with GetSafeTempDataPath. If the text
        /// is unchanged and already safe, it is kept. If unchanged but unsafe, the user is asked:
        /// OK stores the safe form and Cancel keeps the old path. If changed and unsafe, OK stores
        /// the safe form and Cancel stores the typed path anyway. A changed path that is safe is
        /// stored in its safe form. The stored path's folder is then created.
        /// </summary>
        private void CorrectTempDataPath()
        {
            string initTempDataPath = ApplicationSettings.TempDataPath;
            string tempDataPath = tempDataPathTextEdit.Text;

            string initSafeTempDataPath = ApplicationSettings.GetSafeTempDataPath(initTempDataPath);
            string safeTempDataPath = ApplicationSettings.GetSafeTempDataPath(tempDataPath);

            // The path for apply.
            string appliedPath = initTempDataPath;
            if (initTempDataPath.PathsAreEqual(tempDataPath))
            {
                // The path was not changed.
                // Take the Environment path, and correct it if it is unsafe.
                if (!initTempDataPath.PathsAreEqual(initSafeTempDataPath))
                {
                    // The confirmation text is formatted with the safe path inserted, so the user
                    // sees exactly what will be stored.
                    string message = String.Format(Properties.Resources.ApplicationSettingsForm_ConfirmChangingTempDataPathMessage, initSafeTempDataPath);

                    DialogResult answer = MessageBox.Show(message,
                        Properties.Resources.WarningPopupCptn, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if (DialogResult.OK == answer)
                    {
                        // The path should be corrected.
                        appliedPath = initSafeTempDataPath;
                    }
                }
            }
            else
            {
                // The path was changed.
                if (!tempDataPath.PathsAreEqual(safeTempDataPath))
                {
                    string message = String.Format(Properties.Resources.ApplicationSettingsForm_ConfirmChangingTempDataPathMessage, safeTempDataPath);

                    DialogResult answer = MessageBox.Show(message,
                        Properties.Resources.WarningPopupCptn, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if (DialogResult.OK == answer)
                    {
                        // The path should be corrected.
                        appliedPath = safeTempDataPath;
                    }
                    else
                    {
                        // Cancel here still applies the typed path, even though it differs from
                        // its safe form.
                        appliedPath = tempDataPath;
                    }
                }
                else
                {
                    // The changed path is safe, so apply it.
                    appliedPath = safeTempDataPath;
                }
            }

            // Apply the corrected path, and create the directory for it.
            ApplicationSettings.TempDataPath = appliedPath;
            // Runs for every outcome, including an unchanged path, so the stored temp folder is
            // created if it is missing.
            IOHelper.CreateDirectoryIfNotExist(ApplicationSettings.TempDataPath);
        }

        /// <summary>
        /// Asks first, then moves only project files matching "*.dmeproj". If the helper reports
        /// failure, both the problem text and the warning text are shown, and false keeps the old
        /// path. On success any warning is still shown, and true lets the caller store the new
        /// path.
        /// </summary>
        private bool MoveProjectFiles(string oldProjectsPath, string newProjectsPath)
        {
            DialogResult answer = XtraMessageBox.Show(Properties.Resources.ApplicationSettingsFormConfirmChangingProjectPathMessage,
                 Properties.Resources.WarningPopupCptn, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            // The user pressed the Cancel button or the X button (closed the dialog window).
            if (answer != DialogResult.OK)
            {
                return false;
            }

            // Only files with this pattern are moved; other content of the old folder stays.
            string[] extensions = { "*.dmeproj" };

            if (!IOHelper.MoveAllFilesOrRollback(oldProjectsPath, newProjectsPath, extensions, out string problemFile, out string warningFile))
            {
                XtraMessageBox.Show("Problem:\r\n\r\n" + problemFile + "\r\n\r\n" + warningFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Problem has occurred, and user was warned.
                return false;
            }

            // Process completed successfully.
            if (!String.IsNullOrEmpty(warningFile))
            {
                XtraMessageBox.Show("Warning:\r\n\r\n" + warningFile, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Path should be saved.
            return true;
        }

        /// <summary>
        /// Works like MoveProjectFiles, with data patterns that include the exact file name
        /// config.xml. DataPathChanging is raised after confirmation but before the move. If the
        /// move then fails, DataPathChanged is never raised for it.
        /// </summary>
        private bool MoveDataFiles(string oldDataPath, string newDataPath)
        {
            DialogResult answer = XtraMessageBox.Show(Properties.Resources.ApplicationSettingsFormConfirmChangingDataPathMessage,
                 Properties.Resources.WarningPopupCptn, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            // The user pressed the Cancel button or the X button (closed the dialog window).
            if (answer != DialogResult.OK)
            {
                return false;
            }

            string[] extensions = { "*.data", "*.Index", "config.xml", "*.csv" };

            OnDataPathChanging();

            if (!IOHelper.MoveAllFilesOrRollback(oldDataPath, newDataPath, extensions, out string problemFile, out string warningFile))
            {
                XtraMessageBox.Show("Problem:\r\n\r\n" + problemFile + "\r\n\r\n" + warningFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Problem has occurred, and user was warned.
                return false;
            }

            // Process completed successfully.
            if (!String.IsNullOrEmpty(warningFile))
            {
                XtraMessageBox.Show("Warning:\r\n\r\n" + warningFile, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Path should be saved.
            return true;
        }

        /// <summary>
        /// Saves whatever _selectedCulture holds, including null if no language selection event has
        /// fired.
        /// </summary>
        private void SetAppLanguage()
        {
            VelviNex.Project.ApplicationSettings.ApplicationCultureManager.SaveCultureSettings(_selectedCulture);
        }

        /// <summary>
        /// Builds both TLD lists on every call; the address counts as valid only when
        /// ValidEmailRow.Validate returns a row. The unwanted part it reports is not used.
        /// </summary>
        private bool ValidateEmail()
        {
            TLDs tlds = new TLDs(TLDs.TLDsType.ICANN);
            TLDs iworksTlds = new TLDs(TLDs.TLDsType.IWork);

            string unwantedPart;

            ValidEmailRow validValue = ValidEmailRow.Validate(emailTextEdit.Text, out unwantedPart, tlds, iworksTlds);

            return (null != validValue);
        }

        /// <summary>
        /// While the disk space control reports errors, nothing is saved; the closing handler also
        /// keeps the form open in that case when DialogResult is OK.
        /// </summary>
        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            if (minHdSpaceUserControl.DxErrorProvider.HasErrors)
            {
                return;
            }
            SaveSettings();
        }

        /// <summary>
        /// Replaces the editor text only when the folder dialog returns OK.
        /// </summary>
        private void tmpDataPathSimpleButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                tempDataPathTextEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void dataPathSimpleButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                dataPathTextEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void addresDataSimpleButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                addressDataPathTextEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void geoDataSimpleButton_Click(object sender, EventArgs e)
        {
            // The chosen folder is trimmed, and the fixed subfolder name is appended unless the
            // path already ends with it (ignoring case). For example, D:\Data becomes D:\Data plus
            // that name, and a path already ending in it is kept as it is.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog.SelectedPath.Trim();

                // Be sure that folder path ends with "Accugeo" name.
                if (!selectedPath.ToLower().EndsWith("accugeo"))
                {
                    selectedPath = Path.Combine(selectedPath, "Accugeo");
                }

                geoDataPathTextEdit.Text = selectedPath;
            }
        }

        /// <summary>
        /// Runs its checks in order, and each one can cancel the close. Marked data, temp or
        /// projects paths block any close, whatever the DialogResult. Space errors block only an OK
        /// close. Missing address folders under an address-verification registration ask whether to
        /// continue without them.
        /// </summary>
        private void ApplicationSettingsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (pathErrorProvider.HasErrors)
            {
                var controlsWithError = pathErrorProvider.GetControlsWithError();

                // Removes the address and geo editors from the marked controls, so the count
                // covers only the remaining path editors.
                var tempDataPathErrors = controlsWithError.Except(new List<Control> { addressDataPathTextEdit, geoDataPathTextEdit }).Count();
                if (tempDataPathErrors > 0 && DialogResult.OK == XtraMessageBox.Show(Localizer.PopUps.DirectoryNotAccessible.Text,
                    Localizer.PopUps.DirectoryNotAccessible.Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning))
                {
                    // Resetting DialogResult to None together with Cancel keeps the form open, so
                    // the user can correct the marked path.
                    this.DialogResult = DialogResult.None;
                    e.Cancel = true;
                    return;
                }
            }

            if (minHdSpaceUserControl.DxErrorProvider.HasErrors && this.DialogResult == DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }

            // This is an information-only message and never cancels the close.
            if (!Licensing.Registration.UseAdressVerification && ApplicationSettings.CassDirsExist)
            {
                // Warn user to restart program to changed address settings
                XtraMessageBox.Show("New paths to CASS folders will be applied after restarting.",
                    Properties.Resources.WarningPopupCptn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (Licensing.Registration.IsAddressVerification && !ApplicationSettings.CassDirsExist)
            {
                string message = "Folders with address databases were not found. " + Environment.NewLine +
                    "If you press 'OK' the application will work without address verification as a regular version." + Environment.NewLine + Environment.NewLine +
                    "If you press 'Cancel' you will come back to the form and then you can do:" + Environment.NewLine +
                    "- install CASS libraries and specify the path to them;" + Environment.NewLine +
                    "- if libraries are already installed you can press 'Find Address Data Paths...'" + Environment.NewLine;
                if (DialogResult.OK == XtraMessageBox.Show(
                    message,
                    Properties.Resources.WarningPopupCptn, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    // The flag records that the user chose to continue without the address
                    // folders; the else branch clears it whenever the folders are present or
                    // verification is off.
                    Licensing.Registration.IsAvFoldersNotFound = true;
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                Licensing.Registration.IsAvFoldersNotFound = false;
            }

            // Reached only when no earlier check cancelled the close, so the tooltip controller is
            // disposed only once the form really closes.
            languageToolTipController.Dispose();
        }

        /// <summary>
        /// After confirmation the process ends with exit code 0; SaveSettings is not called, so
        /// edits made in this form are not saved.
        /// </summary>
        private void closeAppButton_Click(object sender, EventArgs e)
        {
            LogHelper.UiEvent(Log, "Click", nameof(closeAppButton));

            if (DevExpress.XtraEditors.XtraMessageBox.Show(Localizer.PopUps.ConfirmApplicationExit.Text,
                Localizer.PopUps.ConfirmApplicationExit.Caption, MessageBoxButtons.OKCancel) == DialogResult.OK)
                Environment.Exit(0);
        }

        private void findAccuZipSimpleButton_Click(object sender, EventArgs e)
        {
            LogHelper.UiEvent(Log, "Click", nameof(findAccuZipSimpleButton));

            // The search form is disposed when the block ends, after its two paths have been read.
            using (AccuZipSearchForm searchForm = new AccuZipSearchForm())
            {
                if (searchForm.ShowDialog() != DialogResult.OK)
                    return;

                if (!String.IsNullOrEmpty(searchForm.AccuZipPath))
                {
                    addressDataPathTextEdit.Text = searchForm.AccuZipPath;
                }

                if (!String.IsNullOrEmpty(searchForm.AccuGeoPath))
                {
                    // The fixed subfolder name is always appended here, even if the returned path
                    // already ends with it; the browse handler, by contrast, checks first.
                    geoDataPathTextEdit.Text = Path.Combine(searchForm.AccuGeoPath, "Accugeo");
                }
            }

        }

        /// <summary>
        /// An empty or whitespace-only address is accepted, since IsNullOrWhiteSpace also covers
        /// the empty case. Otherwise an address that fails ValidateEmail sets Cancel. Because the
        /// form's AutoValidate is EnableAllowFocusChange, this marks the value invalid without
        /// trapping focus.
        /// </summary>
        private void emailTextEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(String.IsNullOrEmpty(emailTextEdit.Text) || String.IsNullOrWhiteSpace(emailTextEdit.Text)))
            {
                if (!ValidateEmail())
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows the localized error text on the editor and also opens a warning box asking for a
        /// valid address.
        /// </summary>
        private void emailTextEdit_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
            e.ErrorText = Localizer.ApplicationSettingsForm.InvalidEmailErrorMessage;
            XtraMessageBox.Show(Localizer.PopUps.EnterValidEmail.Text, Localizer.PopUps.EnterValidEmail.Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Selects the language item whose two-letter name matches the current thread culture. This
        /// works because PopulateLanguageComboBox adds the items in AvailableCultures order. For
        /// example, if "es" is the second culture the index is 1, and a culture not in the list
        /// gives -1, which falls back to 0.
        /// </summary>
        private void ApplicationSettingsForm_Load(object sender, EventArgs e)
        {
            _appSettingsFormJustOpened = true;

            var culturePosition = Localizer.AvailableCultures.Select((culture) => culture.TwoLetterISOLanguageName).ToList()
                .IndexOf(Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName);
            languageImageComboBoxEdit.SelectedIndex = culturePosition >= 0 ? culturePosition : 0;
        }
        
        private void languageImageComboBoxEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            // Reads the item's Value, which PopulateLanguageComboBox set to the culture's
            // two-letter ISO name.
            _selectedCulture = ((languageImageComboBoxEdit.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).Value).ToString();
        }

        private void languageImageComboBoxEdit_TextChanged(object sender, EventArgs e)
        {
            if (!_appSettingsFormJustOpened)
            {
                // Tells the user that the new language takes effect later; it is shown only for
                // changes after the one made by Load.
                languageToolTipController.ShowHint(Localizer.PopUps.NewLanguageSettings.Text, languageImageComboBoxEdit, ToolTipLocation.RightTop);
            }
            _appSettingsFormJustOpened = false;
        }

        /// <summary>
        /// Sizes the tooltip to its text measured in the controller's font, plus 10 pixels each
        /// way; for example, text measuring 200×16 gets a 210×26 tooltip.
        /// </summary>
        private void languageToolTipController_CalcSize(object sender, ToolTipControllerCalcSizeEventArgs e)
        {
            Size size;
            using (Graphics graphics = this.CreateGraphics())
            {
                size = graphics.MeasureString(e.ToolTip, this.languageToolTipController.Appearance.Font).ToSize();
            }
            e.Size = size + new Size(10, 10);
        }

        /// <summary>
        /// Shared by the data, temp data, projects and address path editors. The accessibility
        /// check is skipped when invalid characters are found, so that error is the one left
        /// showing.
        /// </summary>
        private void pathTextEdit_Validating(object sender, CancelEventArgs e)
        {
            var txtEdit = sender as TextEdit;

            CheckForInvalidChars(txtEdit, e);
            if (e.Cancel) return;

            CheckIfPathAccessible(txtEdit, e);
        }

        private void geoDataPathTextEdit_Validating(object sender, CancelEventArgs e)
        {
            var txtEdit = sender as TextEdit;

            CheckForInvalidChars(txtEdit, e);
            if (e.Cancel) return;

            // The geo path is treated as a file name without its extension: text D:\Geo\base is
            // accepted only if D:\Geo\base.dat exists.
            Func<TextEdit, bool> errPredicate =
                (txtEdit2) => !File.Exists(txtEdit2.Text + ".dat");
            if (DisplayPathError(txtEdit, errPredicate, Localizer.ApplicationSettingsForm.NotAccessiblePathErrorMessage, ErrorType.Critical))
            {
                e.Cancel = true;
                return;
            }
        }

        private void CheckForInvalidChars(TextEdit textEdit, CancelEventArgs e)
        {
            // The editor is flagged if any character of its text is in Path.GetInvalidPathChars.
            Func<TextEdit, bool> errPredicate =
                (txtEdit) =>
                {
                    var invalidChars = Path.GetInvalidPathChars();
                    return txtEdit.Text.Any(ch => invalidChars.Contains(ch));
                };
            if (DisplayPathError(textEdit, errPredicate, Localizer.ApplicationSettingsForm.InvalidCharsPathErrorMessage, ErrorType.Critical))
            {
                e.Cancel = true;
                return;
            }
        }

        private void CheckIfPathAccessible(TextEdit textEdit, CancelEventArgs e)
        {
            // The editor is flagged when IOHelper.FolderAccessible rejects its text.
            Func<TextEdit, bool> errPredicate =
                (txtEdit) => !IOHelper.FolderAccessible(txtEdit.Text);
            if (DisplayPathError(textEdit, errPredicate, Localizer.ApplicationSettingsForm.NotAccessiblePathErrorMessage, ErrorType.Critical))
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Returns true when the predicate reports an error. A passing check clears any earlier
        /// error on that editor. The red note at the bottom shows while any path is marked.
        /// </summary>
        private bool DisplayPathError(TextEdit textEdit, Func<TextEdit, bool> errorPredicate, string errorText, ErrorType errorType)
        {
            bool hasError = false;
            if (errorPredicate(textEdit))
            {
                this.pathErrorProvider.SetError(textEdit, errorText, errorType);
                hasError = true;
            }
            else
            {
                // An empty message with ErrorType.None removes any mark left by an earlier failed
                // check.
                this.pathErrorProvider.SetError(textEdit, string.Empty, ErrorType.None);
            }

            // Visibility follows the provider's errors across all editors, not only this one.
            invalidPathsLabel.Visible = pathErrorProvider.HasErrors;
            return hasError;
        }

        private void tempDataPathTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                tempDataPathTextEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void dataPathTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                dataPathTextEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void addressDataPathTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                addressDataPathTextEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void geoDataPathTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Applies the same trim-and-append rule as geoDataSimpleButton_Click to the folder
                // the dialog returns.
                string selectedPath = folderBrowserDialog.SelectedPath.Trim();

                // Be sure that folder path ends with "Accugeo" name.
                if (!selectedPath.ToLower().EndsWith("accugeo"))
                {
                    selectedPath = Path.Combine(selectedPath, "Accugeo");
                }

                geoDataPathTextEdit.Text = selectedPath;
            }
        }

        private void updatesToggleSwitch_Toggled(object sender, EventArgs e)
        {
            // Written as soon as the switch flips, not in SaveSettings, so closing the form
            // without OK does not undo it. The cast relies on EditValue holding a bool, as
            // InitControls sets it.
            ApplicationSettings.CheckForUpdates = (bool)updatesToggleSwitch.EditValue;
        }

        private void projectsPathTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                projectsPathTextEdit.Text = folderBrowserDialog.SelectedPath;
            }
        }
    }
}
