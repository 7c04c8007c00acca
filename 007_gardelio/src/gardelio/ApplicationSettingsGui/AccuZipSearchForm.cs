/*
 * Scans every ready drive on a background task for AccuGeo and AccuZip data directories and lets
 * the user pick one of each. Load shows the progress panel, clears both lists and calls
 * StartProcess. StartProcess runs EnumerateDirectories with the token of the form's single
 * CancellationTokenSource and hides the panel again when the task ends. The scan reaches the UI
 * only through the InvokeRequired wrappers, which marshal log lines, progress and found paths onto
 * the UI thread. The progress panel's visibility doubles as the running flag that FormClosing
 * checks, and the Stop button and a confirmed close both cancel the same token.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using DevExpress.XtraEditors;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Concurrent;
using System.Windows.Forms;
using gardelio.Globalization;

namespace gardelio.ApplicationSettingsGui
{
    public partial class AccuZipSearchForm : XtraForm
    {
        /// <summary>
        /// Created once per form, so after a cancellation this token stays cancelled for the rest
        /// of the form's life.
        /// </summary>
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        public AccuZipSearchForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The continuation runs whether the scan finishes, returns on cancellation or throws, so
        /// in each case the panel is hidden and IsProcessRunning is cleared.
        /// </summary>
        private void StartProcess()
        { 
            CancellationToken token = cancellationTokenSource.Token;

                        Task task = Task.Run(() => { EnumerateDirectories(token); });
            task.ContinueWith((Task t) =>
                              {
                                  SetProgressPanelVisibility(false);
                              });
        }

        /// <summary>
        /// Empty when the scan found no AccuZip directory; otherwise the item at SelectedIndex.
        /// </summary>
        public string AccuZipPath
        {
            get
            {
                if (addressDataListBoxControl.Items.Count > 0)
                    return addressDataListBoxControl.Items[addressDataListBoxControl.SelectedIndex] as string ?? String.Empty;
                else
                    return String.Empty;
            }
        }

        public string AccuGeoPath
        {
            get
            {
                if (geoDataListBoxControl.Items.Count > 0)
                    return geoDataListBoxControl.Items[geoDataListBoxControl.SelectedIndex] as string ?? String.Empty;
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Runs on the worker thread. It first collects the top-level folders of each ready drive,
        /// then walks every file beneath each one, reporting found directories and one progress
        /// step per top-level folder.
        /// </summary>
        public void EnumerateDirectories(CancellationToken token)
        {
            

            UpdateProgress(0);
            LogMessage("Searching all top level directories on all logical drives...");

                        List<DirectoryInfo> topLevelDirs = new List<DirectoryInfo>();

                        // Drives that are not ready are skipped; a failure listing one root is
                        // caught and the other drives are still read.
                        foreach (DriveInfo drive in DriveInfo.GetDrives().Where(x => x.IsReady == true))
            {
                LogMessage("Searching on drive {0}", drive.RootDirectory.FullName);
                DirectoryInfo rootDirInfo = new DirectoryInfo(drive.RootDirectory.FullName);

                try
                {
                    topLevelDirs.AddRange(rootDirInfo.EnumerateDirectories("*"));
                }
                catch (DirectoryNotFoundException dnfio)
                {
                    LogError("{0}", dnfio.Message);
                }
                catch (UnauthorizedAccessException uae)
                {
                    LogError("UnAuthDir: {0}", uae.Message);
                }
                catch (PathTooLongException ptfe)
                {
                    LogError("{0}", ptfe.Message);
                }
            }


            
                        LogMessage("Searching all top level directories on all logical drives...");

            int totalDirCount = topLevelDirs.Count;
            // Counts top-level folders finished, starting at 1 for the one being scanned when the
            // first step is reported.
            int progressed = 1;
            int progress = 0;

            
            foreach (DirectoryInfo dirInfo in topLevelDirs)
            {
                

                try
                {
                    
                    // Recursive enumeration is lazy, so an exception thrown while descending lands
                    // in the outer catch and ends only this top-level folder, not the whole scan.
                    foreach (FileInfo finfo in dirInfo.EnumerateFiles("*", SearchOption.AllDirectories))
                    {
                        try
                        {
                            // The name match ignores case; the folder holding Accugeo.dat is
                            // reported as an AccuGeo directory.
                            if (String.Compare(finfo.Name, "Accugeo.dat", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                AddNewGeoPath(finfo.DirectoryName);
                                LogFoundMessage("AccuGeo directory found: {0}", finfo.DirectoryName);
                            }
                            else if (String.Compare(finfo.Name, "Config.acu", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                                                // A folder with Config.acu counts as AccuZip data
                                                                // only if it also has a subfolder named exactly
                                                                // Database, compared case-sensitively; break adds
                                                                // that folder once.
                                                                IEnumerable<string> configSubdirs = Directory.EnumerateDirectories(finfo.DirectoryName);
                                foreach (string configSubdir in configSubdirs)
                                {
                                    if (Path.GetFileName(configSubdir).Equals("Database"))
                                    {
                                        AddNewAddressPath(finfo.DirectoryName);
                                        LogFoundMessage("AccuZip directory found: {0}", finfo.DirectoryName);                                        
                                        break;
                                    }
                                }
                            }
                        }
                        catch (UnauthorizedAccessException uae)
                        {
                            LogError("UnAuthFile: {0}", uae.Message);
                        }
                        // Checked once per file, so Stop takes effect after the current file;
                        // returning here skips the last progress update.
                        if (token.IsCancellationRequested)
                        {
                                                        return;
                        }
                    }
                }
                catch (UnauthorizedAccessException uae)
                {
                    LogError("UnAuthSubDir: {0}", uae.Message);
                }
                catch (DirectoryNotFoundException dnfio)
                {
                    LogError("{0}", dnfio.Message);
                }
                catch (PathTooLongException ptfe)
                {
                    LogError("{0}", ptfe.Message);
                }
                
                // Integer percentage of finished folders, truncated: with 3 folders the bar goes
                // 33, 66, 100.
                progress = totalDirCount > 0 ? ((progressed ) * 100) / totalDirCount : 0;

                

                                UpdateProgress(progress);
                progressed++;
            }
        }

        #region Log threadsafe message methods
        private void WriteLog(string message, Color color, params object[] args)
        {
            WriteToLog(String.Format(message, args), color);
        }

        private void LogError(string message, params object[] args)
        {
        }

        private void LogMessage(string message, params object[] args)
        {
            WriteToLog(String.Format(message, args), Color.Black);
        }

        private void LogFoundMessage(string message, params object[] args)
        {
            WriteToLog(String.Format(message, args), Color.Green);
        }

        private void WriteToLog(string message, Color color)
        {
            // Invoke is synchronous, so the worker waits until the UI thread has appended the
            // line, keeping log lines in call order.
            if (InvokeRequired)
            {
                Invoke(new Action<string, Color>(WriteToLogUnsafe),
                    new object[] { message, color });
                return;
            }

            WriteToLogUnsafe(message, color);
        }

        private void UpdateProgress(int progress)
        {
            // Re-enters itself on the UI thread when called from the worker.
            if (InvokeRequired)
            {
                Invoke(new Action<int>(UpdateProgress),
                    new object[] { progress });
                return;
            }
            
            progressBarControl.Position = progress;
        }

        private void AddStringToLixtBox(ListBoxControl listBoxControl, string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ListBoxControl, string>(AddStringToLixtBox),
                    new object[] { listBoxControl, text });
                return;
            }

            listBoxControl.Items.Add(text);
        }

        private void AddNewAddressPath(string path)
        {
            AddStringToLixtBox(addressDataListBoxControl, path);
        }

        private void AddNewGeoPath(string path)
        {
            AddStringToLixtBox(geoDataListBoxControl, path);
        }
                
        private void WriteToLogUnsafe(string message, Color color)
        {
            // Must run on the UI thread. It rebuilds the whole HTML text with one more font
            // element whose colour is the Color name in lower case, such as black or green, then
            // moves the caret to the end and scrolls so the newest line shows.
            logMemoEdit.HtmlText = logMemoEdit.HtmlText + "<font size=\"2\" color=\"" + color.Name.ToLower() +
                                                        "\" face=\"Arial\">" + message + "</font>" + Environment.NewLine;
            logMemoEdit.Document.CaretPosition = logMemoEdit.Document.Range.End;
            logMemoEdit.ScrollToCaret();
        }

        /// <summary>
        /// True means a scan is running: the 40-pixel panel shows, OK and Cancel are disabled so
        /// the dialog cannot return mid-scan, and the flag read by FormClosing is set; false
        /// reverses all of these.
        /// </summary>
        private void SetProgressPanelVisibility(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetProgressPanelVisibility(visible)));
                return;
            }

            progressPanelControl.Visible = visible;
            progressPanelControl.Height = visible ? 40 : 0;
            okSimpleButton.Enabled = !visible;
            cancelSimpleButton.Enabled = !visible;
            _isProcessRunning = visible;
        }
        #endregion

        private void stopButton_Click(object sender, EventArgs e)
        {
            // Only signals the token; the worker stops at its next file check and the continuation
            // then hides the panel.
            LogMessage("Cancelled!");
            cancellationTokenSource.Cancel();
        }

        private void AccuZipSearchForm_Load(object sender, EventArgs e)
        {
            // Shown before StartProcess so IsProcessRunning is already true before the worker
            // could finish and clear it.
            SetProgressPanelVisibility(true);
            logMemoEdit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            logMemoEdit.HtmlText = String.Empty;
            logMemoEdit.Text = String.Empty;
            logMemoEdit.ReadOnly = true;
            logMemoEdit.Appearance.Text.Font = new System.Drawing.Font("Arial", 10F,
                                                                       ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)));
            geoDataListBoxControl.Items.Clear();
            addressDataListBoxControl.Items.Clear();
            StartProcess();
        }

        /// <summary>
        /// Written only on the UI thread through SetProgressPanelVisibility, and polled by the
        /// close-wait task.
        /// </summary>
        private bool _isProcessRunning = false;

        public bool IsProcessRunning
        {
            get { return _isProcessRunning; }
        }

        private void AccuZipSearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a scan runs, this close is cancelled first. On Yes the token is cancelled and
            // a background task polls every 100 ms until the continuation clears the flag, then
            // closes the form on the UI thread, and that second close passes straight through.
            // Polling on the UI thread instead would block the worker's Invoke calls, so the flag
            // would never clear. On No the form stays open.
            if (IsProcessRunning)
            {
                if (XtraMessageBox.Show(Localizer.PopUps.SearchingProcessRunning.Text, Localizer.PopUps.SearchingProcessRunning.Caption, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    cancellationTokenSource.Cancel();
                    e.Cancel = true;
                    Task.Run(() =>
                             {
                                 while (IsProcessRunning)
                                 {
                                     Thread.Sleep(100);
                                 }
                                 if (InvokeRequired)
                                 {
                                     Invoke((Action)(() => Close()));
                                     return;
                                 }
                                 Close();
                             });
                }
                else
                {                    
                    e.Cancel = true;
                }
            }
        }
    }
}
