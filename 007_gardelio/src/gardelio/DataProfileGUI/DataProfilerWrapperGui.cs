/*
 * Adapts the profiler wrapper for the GUI. The constructor passes fixed flag values to the base
 * and hooks its progress events. It also routes the profiler's minimum-space notification to a GUI
 * handler. Before each run, a fresh cancellation token is created and IsRunning is set; after the
 * run, IsRunning is cleared.
 */
using System;
using System.Data.SqlTypes;

using gardelio.XtraGridHelper;
using gardelio.Profiler;
using gardelio.Data;

namespace gardelio.DataProfileGUI
{
    #region DataProfilerWrapperGui

    public class DataProfilerWrapperGui : DataProfile.DataProfilerWrapper
    {
        public DataProfilerWrapperGui(string projectName, string dataSoruceName, IContainer2CoordsMapper input, bool autosaveProfile,
            DataProfile.PatternOptionItems profilerPatternOptions, DataProfile.DictionaryItems dictItems)
            : base(projectName, dataSoruceName, input, autosaveProfile, profilerPatternOptions, dictItems, true, false)
        {
            this.BeforeProgress += new EventHandler(DataProfilerWrapperGui_BeforeProgress);
            this.AfterProgress += new EventHandler(DataProfilerWrapperGui_AfterProgress);
            // Assigning with = replaces any handler already held by the profiler rather than
            // adding another one.
            _profiler.OnMinSpaceReached = new DataEvents.MinSpaceReachedDelegate(DataEventsGui.OnMinSpaceReached);
        }

		void DataProfilerWrapperGui_BeforeProgress(object sender, EventArgs e)
		{
            // The token is renewed before IsRunning becomes true, so a run never starts with the
            // previous run's token.
            DataEvents.CreateNewCancelationToken();

			DataEvents.IsRunning = true;
		}

		void DataProfilerWrapperGui_AfterProgress(object sender, EventArgs e)
		{
			DataEvents.IsRunning = false;
		}
    }

    #endregion
}
