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
}
