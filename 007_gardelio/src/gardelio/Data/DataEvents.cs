using System;
using System.Threading;

namespace gardelio.Data
{
    /// <summary>
    /// The program-wide progress and cancel hub: long operations report through OnProgress
    /// between BeforeProgress and AfterProgress (the main window's progress panel listens), and
    /// watch CancellationToken, which the panel's Cancel button cancels.
    /// </summary>
    public class DataEvents
    {
        public delegate void ProgressDelegate(double progresscount, string message, string unit, string unitspersec, long totalcount);

        public delegate void MinSpaceReachedDelegate(string dir);

        /// <summary>
        /// How progress is shown: one bar, a bar for the step and one for all steps, or a
        /// marquee. Operations name the kind they need; the names of one kind are aliases.
        /// </summary>
        public enum ProgressTypes
        {
            Partial,
            BothPartialAndTotal,
            Marquee,

            Default = Partial,
            Normal = Partial,
            Determinate = Partial,
            Percent = Partial,
            ImportData = Partial,
            ImportProjectData = Partial,
            Copying = Partial,
            Standardization = Partial,
            CancelableProgress = Partial,
            Continuous = BothPartialAndTotal,
            Saving = Marquee
        }

        /// <summary>Called before an operation with its kind of progress and its number of steps.</summary>
        public static Action<ProgressTypes, int> BeforeProgress;

        public static ProgressDelegate OnProgress;

        public static Action AfterProgress;

        /// <summary>True while an operation reports progress.</summary>
        public static bool IsRunning { get; set; }

        public static CancellationTokenSource TokenSource { get; private set; } = new CancellationTokenSource();

        public static CancellationToken CancellationToken => TokenSource.Token;

        /// <summary>Starts a new token, so a cancel of an earlier operation does not stop the next.</summary>
        public static void CreateNewCancelationToken()
        {
            TokenSource = new CancellationTokenSource();
        }
    }

    /// <summary>
    /// What a progress panel shows: the count reached of a total (0 when unknown), a message,
    /// the unit of the count and the description of the speed, and whether the panel is shown.
    /// </summary>
    public class ProgresParameters
    {
        public double ProgressCount { get; set; }
        public double TotalCount { get; set; }
        public string Message { get; set; }
        public string Unit { get; set; }
        public string SpeedDescription { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>Progress parameters with when the operation started and how many items it has processed.</summary>
    public class ProgressParametersEx : ProgresParameters
    {
        public DateTime StartTime { get; set; }
        public long TotalProcessed { get; set; }
    }
}
