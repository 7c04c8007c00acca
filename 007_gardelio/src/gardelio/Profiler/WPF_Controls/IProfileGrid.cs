using System.Collections;

namespace gardelio.Profiler.WPF_Controls
{
    /// <summary>
    /// What a screen asks of a grid of a table's data with the profile of each column in its
    /// header. The interface names no WPF type, so a WinForms screen can hold the WPF ProfileGrid
    /// where WPF runs and do without it where it does not (Mono).
    /// </summary>
    public interface IProfileGrid
    {
        /// <summary>The rows shown: a list, such as a VirtualListDynamic over a table.</summary>
        object DataSource { get; set; }

        /// <summary>The grid's columns.</summary>
        IEnumerable Columns { get; }

        /// <summary>Shows the profile of each column in its header.</summary>
        void AssignData(Profiler profiler);

        /// <summary>Shows no data and no profile.</summary>
        void Clear();

        /// <summary>Builds the columns and their headers again.</summary>
        void Refresh();
    }
}
