/*
 * Profiles every column of a data source and shows the results in a modal form. A table input is
 * wrapped in a read-only view that this method creates and disposes, while any other input is used
 * as given. Analysis runs on a background task under the shared progress and cancellation state in
 * DataEvents. The form opens only if that shared token was not cancelled.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Diagnostics;
using gardelio.XtraGridHelper;
using DevExpress.XtraEditors;
using gardelio.Matching;
using gardelio.Data;

namespace gardelio.Profiler
{
    // The settings class, not the namespace gardelio.ApplicationSettings.
    using ApplicationSettings = gardelio.Matching.ApplicationSettings;

    public class ProfileGUI
    {
        public static async void CreateProfilerForm(string projectName, IContainer2CoordsMapper input, string dataSourceName, bool autoSaveProfile = false)
        {
            IContainer2CoordsMapper inputReadOnlyCopy;
            if (input is ITable2CoordsMapper)
            {
                inputReadOnlyCopy = (input as ITable2CoordsMapper).GetReadOnlyView();
            }
            else
            {
                inputReadOnlyCopy = input;
            }
            var watch = new Stopwatch();
            watch.Start();
            var path = System.IO.Path.Combine(ApplicationSettings.DataPath, projectName);
            var profiler = new Profiler(inputReadOnlyCopy, path, dataSourceName);
            profiler.OnMinSpaceReached = DataEventsGui.OnMinSpaceReached;
            try
            {
                List<int> colIndexList;
                colIndexList = new List<int>();
                // Selects all columns, so a three-column input gives [0, 1, 2].
                for (var i = 0; i < inputReadOnlyCopy.ColumnCount; i++)
                {
                    colIndexList.Add(i);
                };
                DataEvents.BeforeProgress?.Invoke(DataEvents.ProgressTypes.Marquee, 1);
                // Analyze, even if cancellation is required.
                await Task.Run(() => profiler.Analyze(colIndexList, true), DataEvents.CancellationToken);
                DataEvents.AfterProgress?.Invoke();
                watch.Stop();
                if (!DataEvents.CancellationToken.IsCancellationRequested)
                {
                    using (var pf = new ProfilerForm(dataSourceName))
                    {
                        pf.Profiler = profiler;
                        // Only the Hours, Minutes and Seconds parts are shown, so 1:02:03.7 reads
                        // as 1 hours, 2 minutes, 3 seconds and whole days are dropped.
                        pf.Stats = string.Format("Profiling time: {0} hours, {1} minutes, {2} seconds", watch.Elapsed.Hours, watch.Elapsed.Minutes, watch.Elapsed.Seconds);
                        pf.ProjectName = projectName;
                        pf.AutosaveProfile = autoSaveProfile;
                        pf.Localize();
                        pf.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                DataEvents.AfterProgress?.Invoke();
                DataEvents.TokenSource.Cancel();
                XtraMessageBox.Show("Problem: " + ex.Message);
            }
            finally
            {
                // Tests input the same way as the branch above, so only the view created here is
                // disposed and a caller's non-table input is left open.
                if (input is ITable2CoordsMapper)
                    (inputReadOnlyCopy as ITable2CoordsMapper).Dispose();
                profiler.Dispose();
            }
        }
    }
}
