/*
 * Records an exception together with machine, .NET, memory, path and disk-space details in a
 * per-second text file, then zips that file with the other error files and the general logs into
 * one archive, and shows a dialog for the user's choice. Setting the static Exception property
 * does all the recording; the form only exposes buttons that return Abort, Retry or Ignore, a
 * button that opens the error folder, and links that mail the archive or open the privacy page.
 * The archive path is shared: CompressAllLogs writes it and SendEmail attaches it, so Exception
 * must be set before the mail link is used if the archive is to hold the current error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using gardelio.App;
using gardelio.PerformanceInfo;
using gardelio.IO;
using gardelio.Licensing;
using gardelio.Matching;
using gardelio.Properties;
using gardelio.StringHelper;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using SendFileTo;

namespace gardelio.ErrorHandler
{
    // The settings class, not the namespace gardelio.ApplicationSettings that the enclosing namespace would find first.
    using ApplicationSettings = gardelio.Matching.ApplicationSettings;

    public partial class ErrorHandlerForm : XtraForm
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ErrorHandlerForm));
        private const string CompressedReportFileName = "ErrorLog.zip";
        private static readonly String ToEmail = Registration.EmailSupport;
        /// <summary>
        /// Last exception assigned through Exception; only the setter writes it.
        /// </summary>
        private static Exception s_exception;

        /// <summary>
        /// The archive sits in the same folder as the error text files, but the "error*.txt" filter
        /// in CompressAllLogs keeps it out of its own contents.
        /// </summary>
        private static string FullCompressedReportFileName { get { return Path.Combine(Paths.ErrorLog, CompressedReportFileName); } }

        public static Exception Exception
        {
            get { return s_exception; }
            // The value must be non-null, because its Message and StackTrace are read while the
            // report is built.
            set
            {
                s_exception = value;
                var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                ulong freeBytesAvailableRoot;
                ulong totalNumberOfBytes;
                ulong totalNumberOfFreeBytes;
                IOHelper.GetDiskFreeSpace(ApplicationSettings.DataPath, out freeBytesAvailableRoot, out totalNumberOfBytes, out totalNumberOfFreeBytes);
                // Integer division by 1024³ turns bytes into whole GB, truncating: 5,500,000,000
                // free bytes gives 5. The second GetDiskFreeSpace call below reuses the same out
                // variables, so these values must be taken first.
                var totalAvailableDataSpace = Convert.ToInt32(totalNumberOfFreeBytes / (1073741824));
                var totalAvailableVolumeSpace = Convert.ToInt32(totalNumberOfBytes / (1073741824));
                IOHelper.GetDiskFreeSpace(ApplicationSettings.TempDataPath, out freeBytesAvailableRoot, out totalNumberOfBytes, out totalNumberOfFreeBytes);
                var totalAvailableTempDataSpace = Convert.ToInt32(totalNumberOfFreeBytes / (1073741824));
                var totalAvailableTempVolumeSpace = Convert.ToInt32(totalNumberOfBytes / (1073741824));

                var error = "OS version: " + OSVersionHelper.OSVersion + "  " + (Cls3264bitTest.Is64Bit() ? "64" : "32") + " bit\r\n" +
                            ".NET version: " + System.Environment.Version + "\r\n" +
                            "RAM: " + PerformanceInfo.PerformanceInfo.GetPhysicalAvailableMemoryInMB() + "/" + PerformanceInfo.PerformanceInfo.GetTotalMemoryInMB() + "[MB]\r\n" +
                            "Data path: " + ApplicationSettings.DataPath + "\r\n" +
                            "Projects path: " + ApplicationSettings.ProjectsPath + "\r\n" +
                            "Min free space: " + ApplicationSettings.MinFreeSpaceOnDriveInGB + "[GB] " + ApplicationSettings.MinFreeSpaceOnDriveInPercents + "[%]\r\n" +
                            "Space: " + totalAvailableDataSpace + "/" + totalAvailableVolumeSpace + "[GB]\r\n" +
                            "Temp data path: " + ApplicationSettings.TempDataPath + "\r\n" +
                            "Min free space: " + ApplicationSettings.MinFreeSpaceOnTempDriveInGB + "[GB] " + ApplicationSettings.MinFreeSpaceOnTempDriveInPercents + "[%]\r\n" +
                            "Space: " + totalAvailableTempDataSpace + "/" + totalAvailableTempVolumeSpace + "[GB]\r\n" +
                            Registration.ProductNameAndVersion + "\r\n" +
                            HardwareInfo.GetPcSignature() + "\r\n" + "\r\n" +
                            s_exception.Message + "\r\n" + "\r\n" +
                            s_exception.StackTrace;

                Log.Error(s_exception);

                // The name changes once per second, so two errors in the same second write to the
                // same file. Its parts are not zero-padded.
                var errorFileFullPath = Path.Combine(Paths.ErrorLog, s_errorFileName);
                var errorFile = new StringList();
                errorFile.Add(error);
                errorFile.SaveToFile(errorFileFullPath);

                // Runs after the text file is saved, so the new report is inside the archive.
                CompressAllLogs();
            }
        }

        private static string s_errorFileName { get { return "error_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second + ".txt"; } }

        /// <summary>
        /// Any failure is only logged. A failure can leave no archive or a partial one at the
        /// shared path, and SendEmail still attaches whatever is there.
        /// </summary>
        private static void CompressAllLogs()
        {
            try
            {
                // Removes the previous archive so File.Create starts a fresh one rather than
                // adding to a stale one.
                if (File.Exists(FullCompressedReportFileName)) File.Delete(FullCompressedReportFileName);

                var files = new List<string>();
                files.AddRange(Directory.GetFiles(Paths.ErrorLog, "error*.txt"));
                files.AddRange(Directory.GetFiles(Paths.Logs));

                using (var s = new ZipOutputStream(File.Create(FullCompressedReportFileName)))
                {
                    s.SetLevel(9); // 0 - store only to 9 - means best compression
                    var buffer = new byte[4096];

                    foreach (var file in files)
                    {
                        var entry = new ZipEntry(Path.GetFileName(file));
                        entry.DateTime = DateTime.Now;
                        s.PutNextEntry(entry);

                        using (var fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            // Copies in 4 KB chunks until Read returns 0. The final pass writes
                            // zero bytes, which adds nothing to the entry.
                            do
                            {
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            }
                            while (sourceBytes > 0);
                        }
                    }
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Tries to delete every file in the error folder, including the archive, and keeps going
        /// after a failed delete. It returns false if any delete threw. An exception from
        /// Directory.GetFiles itself is not caught.
        /// </summary>
        public static bool ClearErrorLog()
        {
            var allDeleted = true;
            var files = Directory.GetFiles(Paths.ErrorLog);
            foreach (var file in files)
            {
                try { File.Delete(file); }
                catch { allDeleted = false; }
            }
            return allDeleted;
        }

        public ErrorHandlerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends through MAPI with the support address and the archive attached. Only MapiException
        /// is turned into an error message box; any other exception reaches the caller.
        /// </summary>
        private void SendEmail()
        {
            var outlook = new MAPI();
            var subject = "DME Error Report";
            var message = "Please describe the steps that caused this error. Thank you." + "\r\n" +
                          "\r\n" +
                          "If possible, please include test data project (.dmeproj file) and any other data you are comfortable sharing." + "\r\n" +
                          "\r\n" +
                          "Note all customer data is deleted upon resolving the error, our privacy policy is online (" + Registration.PrivacyPolicyLink + " ).";

            outlook.AddRecipientTo(ToEmail);
            outlook.AddAttachment(FullCompressedReportFileName);
            try { outlook.SendMailDirect(subject, message); }
            catch (MapiException) { XtraMessageBox.Show(Resources.ErrorHandlerFormMailSendErrorMessage, Resources.ErrorHandlerFormMailSendErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        #region events

        private void abortSimpleButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it and hands this value back to
            // the ShowDialog caller. The retry and ignore handlers work the same way.
            DialogResult = DialogResult.Abort;
        }

        private void retrySimpleButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
        }

        private void ignoreSimpleButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, but this handler replaces
            // that with Ignore.
            DialogResult = DialogResult.Ignore;
        }

        private void openFolderSimpleButton_Click(object sender, EventArgs e)
        {
            // Passing a folder path to Process.Start lets the shell open it in the file browser.
            Process.Start(Paths.ErrorLog);
        }

        private void mailLinkLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            SendEmail();
        }

        private void privacyPolicyLinkLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // Opens the label's link target through the shell, normally in the default browser.
            Process.Start(e.Link);
        }

        #endregion
    }
}
