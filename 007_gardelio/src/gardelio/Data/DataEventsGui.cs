/*
 * Blocks the caller while a drive is below its minimum free space, showing a topmost modal warning
 * form again and again. Each pass rechecks the space. The loop ends once enough space is free or
 * CancellationToken reports cancellation.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using gardelio.ApplicationSettings;
using gardelio.ApplicationSettingsGui;
using log4net;

namespace gardelio.Data
{
    public class DataEventsGui : DataEvents
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DataEventsGui));

        public static void OnMinSpaceReached(string lpDirectoryName)
        {
            while (true)
            {
                if (DriveSpaceHelper.IsMinSpaceOnDriveFree(lpDirectoryName,
                        out ulong lpFreeBytesAvailable, out double percentFree)
                    || CancellationToken.IsCancellationRequested)
                {
                    break;
                }

                // Integer division of the ulong truncates to whole gigabytes, so 5.9 GB free is
                // logged as 5. The value is only used in the log message.
                var freeGb = lpFreeBytesAvailable / 1024 / 1024 / 1024;

                OutOfHdSpaceForm outOfHdSpaceForm = new OutOfHdSpaceForm();
                outOfHdSpaceForm.Init(lpDirectoryName, lpFreeBytesAvailable, percentFree);
                outOfHdSpaceForm.TopLevel = true;
                outOfHdSpaceForm.TopMost = true;
                Log.Error(string.Format("HDD Min Space limit reached! Directory name:'{0}', free GB: {1}, free percent: {2} ", lpDirectoryName, freeGb, percentFree));
                outOfHdSpaceForm.ShowDialog();
            }
        }
    }
}
