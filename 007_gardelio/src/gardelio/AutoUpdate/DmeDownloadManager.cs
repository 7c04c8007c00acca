/*
 * Downloads update files over a single WebClient and shows their progress inside a DevExpress
 * alert window, then hands a finished download to the installer step. Update checks can run on a
 * worker thread and post their alert back through the captured SynchronizationContext. The alert's
 * BeforeFormShow hook records the form that the download methods later enlarge with progress bars
 * and a cancel button. Only one download runs at a time, guarded by IsInProgress, and multi-file
 * downloads chain through the WebClient completion event, which pops the next URL from a stack
 * until it is empty. Message boxes go to whoever subscribes to ShowMessageBoxOnMainForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using gardelio.App;
using gardelio.Globalization;
using gardelio.Licensing;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;

namespace gardelio.AutoUpdate
{
    public class DmeDownloadManager : IDisposable
    {
        public const string DownloadButtonName = "downloadAlertButton";
        /// <summary>
        /// Int flags let the volatile fields be switched with Interlocked.CompareExchange, which
        /// has no bool overload.
        /// </summary>
        private const int False = 0;
        private const int True = 1;
        private WebClient _webClient;

        private readonly AlertControl _alertControl;
        /// <summary>
        /// Set only by alertControl_BeforeFormShow; while it is null the Add/Hide helpers skip all
        /// layout, but a download still runs.
        /// </summary>
        private AlertForm _alertForm;
        private ProgressBarControl _progressBar;
        private ProgressBarControl _progressBarTotal;
        private SimpleButton _cancelButton;
        /// <summary>
        /// Set at the start of a download and cleared only in the final branch of
        /// webClient_DownloadFileCompleted; while true, new downloads are ignored and the alert
        /// window refuses to close.
        /// </summary>
        private bool _isInProgress;
        public event EventHandler InstallationFilesDownloaded;
        protected virtual void OnInstallationFilesDownloaded()
        {
            InstallationFilesDownloaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initialised with an empty delegate, so the event is never null even without subscribers.
        /// </summary>
        public event EventHandler<EventArgs> DownloadCompleted = delegate { };
        protected virtual void OnDownloadCompleted()
        {
            DownloadCompleted?.Invoke(this, EventArgs.Empty);
        }

        private readonly SynchronizationContext _syncContext;
        /// <summary>
        /// The alert form size captured just before it is enlarged, used as the origin for placing
        /// the new rows below the original content.
        /// </summary>
        private int _formWidth;
        private int _formHeight = 16;
        /// <summary>
        /// Index of the file being downloaded and the batch size; together they turn a per-file
        /// percentage into the overall one, and the start value of 1 keeps ShowProgressTotal from
        /// dividing by zero before a batch sets it.
        /// </summary>
        private int _downloadingFileIndex;
        private int _totalFiles = 1;
        /// <summary>
        /// Pending URLs are popped from the stack, while the list keeps the local paths of the
        /// whole batch so they can be deleted after a cancel or failure.
        /// </summary>
        private readonly Stack<string> _filesToDownloadStack;
        private readonly List<string> _filesToDownload;
        
        private readonly string _downloadDir;
        /// <summary>
        /// True while a background update check runs, so repeated calls to either Async check
        /// return early.
        /// </summary>
        private volatile int _isUpdateChecking;
        /// <summary>
        /// Switched to True just before the application is asked to exit for installation, and read
        /// through ClosingFromDmeDownloadManager.
        /// </summary>
        private volatile int _isClosingFromDownloadManager;

        public event EventHandler<MainFormMessageEventArgs> ShowMessageBoxOnMainForm;
        /// <summary>
        /// Returns DialogResult.None when nobody subscribes, so callers comparing with Yes treat
        /// that as No; otherwise returns whatever Result the handler wrote into the args.
        /// </summary>
        protected virtual DialogResult MessageBoxOnMainForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result = DialogResult.None;
            if (ShowMessageBoxOnMainForm != null)
            {
                var eventArgs = new MainFormMessageEventArgs(text, caption, buttons, icon);
                ShowMessageBoxOnMainForm?.Invoke(this, eventArgs);
                result = eventArgs.Result;
            }
            return result;
        }

        //-- default constructor
        public DmeDownloadManager(AlertControl alertControl, SynchronizationContext context)
        {
            _alertControl = alertControl;
            _syncContext = context;
            _isInProgress = false;
            _filesToDownloadStack = new Stack<string>();
            _filesToDownload = new List<string>();
            _downloadDir = Paths.Temp;

            
            // Controls and the WebClient are created once here and reused for every download; the
            // alert control hooks capture the form each time an alert is shown.
            InitProgressBar();
            InitProgressBarTotal();
            InitCancelButton();
            InitWebClient();
            InitAlertControl();
        }

        #region Properties

        public bool IsInProgress
        {
            get { return _isInProgress; }
            protected set { _isInProgress = value; }
        }

        private SynchronizationContext SyncContext
        {
            get { return _syncContext; }
        }

        private WebClient FtpWebClient
        {
            get { return _webClient; }
        }

        private AlertControl DmeAlertControl
        {
            get { return _alertControl; }
        }

        private Stack<string> FilesToDownloadStack
        {
            get { return _filesToDownloadStack; }
        }

        private List<string> FilesToDownload
        {
            get { return _filesToDownload; }
        }

        private string DownloadDirectory
        {
            get { return _downloadDir; }
        }

        public bool ClosingFromDmeDownloadManager => _isClosingFromDownloadManager == DmeDownloadManager.True;

        #endregion

        public void DownloadDmeFiles(string ftpLink, string localFileName)
        {
            if (IsInProgress)
                return;
            IsInProgress = true;
            
            //-- add progress bar to the alert form
            AddProgressBarToAlertForm();
            //-- add handlers
            AddEventHandlersToAlertForm();
            //-- clear list of files to download
            FilesToDownload.Clear();

            // The save path is derived from the URL, so the localFileName argument does not affect
            // where the file goes; the path is passed as both target and user token, and the token
            // returns as e.UserState on completion.
            localFileName = GetFileNameByUrl(ftpLink);
            FilesToDownload.Add(localFileName);
            FtpWebClient.DownloadFileAsync(new Uri(ftpLink), localFileName, localFileName);
        }

        public void DownloadCassFiles(string[] ftpUrls)
        {
            if (IsInProgress)
                return;
            IsInProgress = true;
            //-- add progress bar to the alert form
            AddProgressBarToAlertForm();
            AddProgressBarTotalToAlertForm();
            //-- add handlers
            AddEventHandlersToAlertForm();

            FilesToDownloadStack.Clear();
            // Pushing onto a stack runs the downloads in reverse order: for URLs a, b, c the first
            // download is c and the last is a, whose path then reaches the installer step.
            ftpUrls.ToList().ForEach(url => FilesToDownloadStack.Push(url));
            _totalFiles = ftpUrls.Length;
            _downloadingFileIndex = 0;

            FilesToDownload.Clear();
            // All local paths are recorded up front so RemoveTemporaryFiles can delete the batch's
            // finished or partial files if any one fails.
            FilesToDownload.AddRange(ftpUrls.Select(url => GetFileNameByUrl(url)));

            DownloadNextFile();
        }

        public void CheckForDmeUpdates(Form mainForm)
        {
            string versionToCheck = Registration.ProductFullVersion;
            if (AutoUpdateManager.Current.IsDmeUpdateRequired(versionToCheck))
            {
                var dmeVersion = AutoUpdateManager.Current.GetMostRecentDmeRecord().Version;
                string message = Environment.NewLine + Localizer.DmeDownloadManager.NewDMEAvailableMessage
                + Environment.NewLine +
                Localizer.DmeDownloadManager.VersionMessage + ": " + dmeVersion;

                // This check may run on a worker thread (see CheckForDmeUpdatesAsync), so the
                // alert is posted to the UI context instead of being shown directly.
                SyncContext.Post(ShowUpdateAlert,
                    new UpdateAlertInfo(Localizer.DmeDownloadManager.UpdateAvailableCaption, message, UpdateType.Dme,
                        mainForm));
            }
        }

        public void CheckForDmeUpdatesAsync(Form mainForm)
        {
            // The same flag is shared with CheckForCassUpdatesAsync, so while one kind of check
            // runs, a call for the other kind also returns early.
            if (_isUpdateChecking == True) return;
            Interlocked.CompareExchange(ref _isUpdateChecking, True, False);

            Task.Run(() =>
            {
                try
                {
                    CheckForDmeUpdates(mainForm);
                }
                finally
                {
                    // Reset in finally so a check that throws still lets later checks start.
                    Interlocked.CompareExchange(ref _isUpdateChecking, False, True);
                }
            });
        }

        public static string GetCassFilesVersionFromRegistry()
        {
            // When the key or value is missing, the version falls back to 0.0.0.0.
            var cassVersion = (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\GardeLio\\AddressVerification",
                               "AddressVerificationVersion", null) ?? "0.0.0.0";
            return cassVersion;
        }
    
        public void CheckForCassUpdates(Form mainForm)
        {
            string cassVersionToCheck = GetCassFilesVersionFromRegistry();
            if (AutoUpdateManager.Current.IsCassUpdateRequired(cassVersionToCheck))
            {
                var cassVersion = AutoUpdateManager.Current.GetMostRecentCassRecord().Version;
                string message = Environment.NewLine + Localizer.DmeDownloadManager.NewCASSAvailableMessage
                + Environment.NewLine +
                Localizer.DmeDownloadManager.VersionMessage + ": " + cassVersion;

                SyncContext.Post(ShowUpdateAlert,
                    new UpdateAlertInfo(Localizer.DmeDownloadManager.UpdateAvailableCaption, message, UpdateType.Cass, mainForm));
            }
        }

        public void CheckForCassUpdatesAsync(Form mainForm)
        {
            if (_isUpdateChecking == True) return;
            Interlocked.CompareExchange(ref _isUpdateChecking, True, False);

            Task.Run(() =>
            {
                try
                {
                    CheckForCassUpdates(mainForm);
                }
                finally
                {
                    Interlocked.CompareExchange(ref _isUpdateChecking, False, True);
                }
            });
        }

        /// <summary>
        /// This overload matches the SendOrPostCallback signature and unpacks the UpdateAlertInfo
        /// posted by the check methods.
        /// </summary>
        public void ShowUpdateAlert(object alertInfo)
        {
            var info = (UpdateAlertInfo) alertInfo;
            ShowUpdateAlert(info.Caption, info.Text, info.UpdateType, info.ParentForm);
        }

        public void ShowUpdateAlert(string caption, string text, UpdateType updateType, Form mainForm)
        {
            //-- check if alert window is already opened
            if (_alertControl.AlertFormList != null && (_alertControl.AlertFormList.Count > 0))
            {
                // Closing the existing alert keeps at most one update alert on screen; while a
                // download is in progress, alertControl_FormClosing cancels this close.
                _alertControl.AlertFormList[0].Close();
            }

            //-- edit alert button hint
            foreach (AlertButton b in _alertControl.Buttons)
            {
                // Only the download button's hint changes, to name the kind of update being
                // offered.
                if (DownloadButtonName.Equals(b.Name, StringComparison.OrdinalIgnoreCase))
                {
                    switch (updateType)
                    {
                        case UpdateType.Dme:
                            b.Hint = gardelio.Properties.Resources.DmeDownloadManager_DownloadNewDmeVersion;
                            break;
                        case UpdateType.Cass:
                            b.Hint = gardelio.Properties.Resources.DmeDownloadManager_DownloadNewCassFiles;
                            break;
                    }

                }
            }

            var info = new AlertInfo(caption, text);
            info.Image = new Bitmap(Properties.Resources.GardeLio_new_small.ToBitmap(), 32, 32);
            // The update type travels with the alert on its Tag.
            info.Tag = updateType;

            _alertControl.Show(mainForm, info);
        }

        #region UserInterface

        private void InitProgressBar()
        {
            _progressBar = new ProgressBarControl();
            // Only the per-file bar mirrors its progress to the taskbar.
            _progressBar.ShowProgressInTaskBar = true;
            _progressBar.Properties.ShowTitle = true;
            _progressBar.Position = 0;
        }

        private void InitProgressBarTotal()
        {
            _progressBarTotal = new ProgressBarControl();
            _progressBarTotal.Properties.ShowTitle = true;
            _progressBarTotal.Position = 0;
        }

        private void InitCancelButton()
        {
            _cancelButton = new SimpleButton();
            //-- default cancelButton size is 75x23, but it is necessary to edit the size here
            _cancelButton.Width = _cancelButton.Height;
            //-- add image to cancelButton
            _cancelButton.Image = Properties.Resources.close;
            
            _cancelButton.Click += cancelButton_Click;
        }

        private void InitWebClient()
        {
            // The security protocol set below is process-wide and replaces the setting for every
            // later connection in the application, not just this client.
            _webClient = new WebClient();

            //-- set up security protocol
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            _webClient.DownloadProgressChanged += webClient_DownloadProgressChanged;
            _webClient.DownloadFileCompleted += webClient_DownloadFileCompleted;
        }

        private void InitAlertControl()
        {
            // FormClosing is hooked so the alert cannot be dismissed mid-download, and
            // BeforeFormShow records each new alert form.
            _alertControl.FormClosing += alertControl_FormClosing;
            _alertControl.BeforeFormShow += alertControl_BeforeFormShow;
        }

        private void AddProgressBarToAlertForm()
        {
            if (_alertForm != null)
            {
                _formHeight = _alertForm.Height;
                _formWidth = _alertForm.Width;
                _alertForm.Controls.Add(_progressBar);
                _alertForm.Controls.Add(_cancelButton);

                // The form grows by the button height plus 16. With a 23-high square button and a
                // 300-wide form, it grows by 39 and the bar is 300 - 23 - 8 - 16 = 253 wide,
                // placing the button from x 269 to 292 with 8 px margins.
                _alertForm.Height += _cancelButton.Height + 16;
                _progressBar.Width = _formWidth - _cancelButton.Width - 8 - 16;
                // The row starts 8 px below the old bottom edge; the bar is aligned to the bottom
                // of the button's height and the button is offset by half the height difference.
                _progressBar.Location = new Point(8, (_formHeight + 8) + (_cancelButton.Height - _progressBar.Height));
                _cancelButton.Location = new Point(_progressBar.Right + 8, (_formHeight + 8) + ((_cancelButton.Height - _progressBar.Height) / 2));

                _progressBar.Position = 0;
                _progressBar.Visible = true;
            }
        }

        private void AddProgressBarTotalToAlertForm()
        {
            if (_alertForm != null)
            {
                // Called after AddProgressBarToAlertForm, so this height already includes the
                // first row and the total bar lands one row lower.
                _formHeight = _alertForm.Height;
                _formWidth = _alertForm.Width;
                _alertForm.Controls.Add(_progressBarTotal);

                _alertForm.Height += _cancelButton.Height + 16;
                _progressBarTotal.Width = _formWidth - _cancelButton.Width - 8 - 16;
                _progressBarTotal.Location = new Point(8, (_formHeight + 8) + (_cancelButton.Height - _progressBarTotal.Height));


                _progressBarTotal.Position = 0;
                _progressBarTotal.Visible = true;
            }
        }

        private void AddEventHandlersToAlertForm()
        {
            if (_alertForm != null)
            {
                // The handler is added per download and removed when it ends, so repeated
                // downloads do not stack handlers.
                _alertForm.MouseMove += _alertForm_MouseMove;
            }
        }

        private void RemoveEventHandlersFromAlertForm()
        {
            if (_alertForm != null)
            {
                _alertForm.MouseMove -= _alertForm_MouseMove;
            }
        }

        private void _alertForm_MouseMove(object sender, MouseEventArgs e)
        {
            Form f = sender as Form;
            if (f != null && IsInProgress)
            {
                //-- set cursor to default
                f.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Detaches the bars and button from the form; they stay alive for the next download and
        /// are disposed only in Dispose.
        /// </summary>
        private void RemoveUnnecessaryControls()
        {
            if (_alertForm != null)
            {
                if (_alertForm.Controls.Contains(_cancelButton))
                    _alertForm.Controls.Remove(_cancelButton);
                if (_alertForm.Controls.Contains(_progressBar))
                    _alertForm.Controls.Remove(_progressBar);
                if (_alertForm.Controls.Contains(_progressBarTotal))
                    _alertForm.Controls.Remove(_progressBarTotal);
            }
        }

        #endregion

        private void CancelDownload()
        {
            // With no subscriber the result is None, so the download is not cancelled.
            if (MessageBoxOnMainForm("Are you sure you want to cancel downloading?", "Warning", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // CancelAsync ends the transfer through DownloadFileCompleted with Cancelled set,
                // which runs the cleanup path.
                FtpWebClient?.CancelAsync();
            }
        }

        private void ShowDownloadProgress(object state)
        {
            int percent = (int)state;
            _progressBar.Position = percent;
        }

        private void UpdateProgress(int percent)
        {
            // Progress reaches the control only through a post to the UI context.
            SyncContext.Post(ShowDownloadProgress, percent);
        }

        private void ShowProgressTotal(object state)
        {
            int currentPercent = (int)state;
            // Each finished file counts as 100 points: with 3 files, index 1 and the current file
            // at 50 percent, the total is (100 + 50) / 3 = 50.
            int percent = ((_downloadingFileIndex * 100) + currentPercent) / _totalFiles;
            _progressBarTotal.Position = percent;
        }

        private void UpdateProgressTotal(int percent)
        {
            SyncContext.Post(ShowProgressTotal, percent);
        }

        private void HideProgressBar(object state)
        {
            // Re-enables the alert's close button and shrinks the form by the height added in
            // AddProgressBarToAlertForm.
            _alertControl.ShowCloseButton = true;
            _progressBar.Visible = false;
            if (_alertForm != null)
            {
                _alertForm.Height -= _cancelButton.Height + 16;
            }
        }

        private void HideProgressBar()
        {
            SyncContext.Post(HideProgressBar, null);
        }

        private void HideProgressBarTotal(object state)
        {
            // Shrinks the form only when the total bar is still on it, which is the case only for
            // a multi-file download.
            if ((_alertForm != null) && (_alertForm.Controls.Contains(_progressBarTotal)))
            {
                _progressBarTotal.Visible = false;
                _alertForm.Height -= _cancelButton.Height + 16;
            }
        }

        private void HideProgressBarTotal()
        {
            SyncContext.Post(HideProgressBarTotal, null);
        }

        private string GetFileNameByUrl(string fileUrl)
        {
            // For a URL whose path ends in /dir/setup.exe this yields setup.exe under Paths.Temp;
            // two URLs with the same file name map to the same local path.
            Uri uri = new Uri(fileUrl);
            var fileName = System.IO.Path.GetFileName(uri.AbsolutePath);
            return System.IO.Path.Combine(DownloadDirectory, fileName);
        }

        private void DownloadFileByUrl(string fileUrl)
        {
            //-- download file and save it to temporary directory
            string localFileName = GetFileNameByUrl(fileUrl);
            FtpWebClient.DownloadFileAsync(new Uri(fileUrl), localFileName, localFileName);
        }

        private void DownloadNextFile()
        {
            // On an empty stack nothing starts, and the batch has already been finalised by the
            // completion handler.
            if (FilesToDownloadStack.Count > 0)
            {
                var nextFileToDownload = FilesToDownloadStack.Pop();
                DownloadFileByUrl(nextFileToDownload);
            }

            return;
        }

        private void InstallAndRestartDme(string fileName)
        {
            if (fileName == null)
            {
                // Reached when the completion's UserState was not a string.
                XtraMessageBox.Show("Incorrect installer file name!");
                return;

            }
            if (XtraMessageBox.Show("New version downloaded.\nDo you want to close DME and run installation?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // The installer helper is generated from a code file named after uniqueName into a
            // GUID-named exe, so repeated runs do not collide.
            string uniqueName = "gardelio.AutoUpdate.Code.Installer";
            var codeFileName = uniqueName + ".cs";
            string installerFileName = $"{Guid.NewGuid()}_install.exe";

            AutoUpdateHelper updater = new AutoUpdateHelper(Paths.Temp);
            var codeFileContent = updater.GetCodeFileContent(codeFileName);
            var result = updater.GenerateApplication(codeFileContent, installerFileName, uniqueName);
            if (result)
            {
                updater.RunInstallation(fileName, installerFileName);
            }

            // Set before Application.Exit so that ClosingFromDmeDownloadManager already reads true
            // while the application closes.
            Interlocked.CompareExchange(ref _isClosingFromDownloadManager, True, False);
            if (result)
            {
                // The exit is requested only when the installer helper was generated and started.
                Application.Exit(new System.ComponentModel.CancelEventArgs(false));
            }
        }

        private void RemoveTemporaryFiles()
        {
            foreach (string file in FilesToDownload)
            {
                if (File.Exists(file))
                {
                    try
                    {
                        // Failures are ignored per file, so the remaining files are still
                        // attempted.
                        File.Delete(file);
                    }
                    catch
                    { }
                }
            }
        }

        #region UserInterface EventHandlers

        private void cancelButton_Click(object sender, EventArgs e)
        {
           CancelDownload();
        }

        private void alertControl_BeforeFormShow(object sender, AlertFormEventArgs e)
        {
            // Captures the form of every alert shown, including update alerts, so the next
            // download decorates that form.
            _alertForm = (AlertForm) e.AlertForm;
        }

        private void alertControl_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            //-- if downloading is in progress, dont let alert window to close
            e.Cancel = IsInProgress;
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            UpdateProgress(e.ProgressPercentage);
            //-- here is total progress bar change
            UpdateProgressTotal(e.ProgressPercentage);
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The next file starts only after a clean finish; a cancel or error on any file ends
            // the whole batch, leaving remaining URLs on the stack until the next
            // DownloadCassFiles clears it.
            if ((!e.Cancelled) && (e.Error == null) && (FilesToDownloadStack.Count > 0))
            {
                // Resets the per-file bar for the next file, while the file index moves the total
                // bar forward by one file's share.
                UpdateProgress(0);
                _downloadingFileIndex++;
                DownloadNextFile();
                return;
            }

            // Cleared first so that closing the alert is no longer blocked.
            IsInProgress = false;
            HideProgressBarTotal();
            HideProgressBar();
            RemoveUnnecessaryControls();
            RemoveEventHandlersFromAlertForm();

            if (e.Cancelled)
            {
                MessageBoxOnMainForm("Cancelled!", "Operation cancelled.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                RemoveTemporaryFiles();
                OnDownloadCompleted();
                return;
            }

            if (e.Error != null)
            {
                MessageBoxOnMainForm(e.Error.Message, "Download failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                RemoveTemporaryFiles();
                OnDownloadCompleted();
                return;
            }

            // On success, subscribers are notified before the user is asked about installing.
            OnInstallationFilesDownloaded();
            OnDownloadCompleted();

            //-- install new version and restart DME
            string fileName = e.UserState as string;
            InstallAndRestartDme(fileName);
        }
        #endregion

        /// <summary>
        /// The AlertControl is not disposed here, since it is supplied from outside.
        /// </summary>
        public void Dispose()
        {
            FtpWebClient?.Dispose();
            _alertForm?.Dispose();
            _progressBar?.Dispose();
            _progressBarTotal?.Dispose();
            _cancelButton?.Dispose();
        }
    }

    /// <summary>
    /// Carries a message request to the ShowMessageBoxOnMainForm handler; Result is the only public
    /// setter, which the handler fills with the user's choice.
    /// </summary>
    public sealed class MainFormMessageEventArgs : EventArgs
    {
        private string _text;
        private string _caption;
        private MessageBoxButtons _buttons;
        private MessageBoxIcon _icon;
        private DialogResult _result;

        public MainFormMessageEventArgs(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            _text = text;
            _caption = caption;
            _buttons = buttons;
            _icon = icon;
        }

        #region Properties

        public string Text { get { return _text; } private set { _text = value; } }
        public string Caption { get { return _caption; } private set { _caption = value; } }
        public MessageBoxButtons Buttons { get { return _buttons; } private set { _buttons = value; } }
        public MessageBoxIcon Icon { get { return _icon; } private set { _icon = value; } }
        public DialogResult Result { get { return _result; } set { _result = value; } }

        #endregion
    }

    /// <summary>
    /// Bundles ShowUpdateAlert arguments into one object so they fit the single state parameter of
    /// SynchronizationContext.Post.
    /// </summary>
    public sealed class UpdateAlertInfo
    {
        public UpdateAlertInfo(string caption, string text, UpdateType updateType, Form parentForm)
        {
            this.Caption = caption;
            this.Text = text;
            this.UpdateType = updateType;
            this.ParentForm = parentForm;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
        public UpdateType UpdateType { get; set; }

        public Form ParentForm { get; set; }
    }
}
