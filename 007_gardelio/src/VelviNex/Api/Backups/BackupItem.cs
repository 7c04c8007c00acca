using System;

namespace VelviNex.Api.Backups
{
    /// <summary>Why a backup of a project may be offered for restoring.</summary>
    public enum RecoverReason
    {
        /// <summary>The project was saved after the backup; nothing to restore.</summary>
        None,
        /// <summary>The backup holds changes that were never saved.</summary>
        Unsaved,
        /// <summary>The program failed while the project was open.</summary>
        Fatal,
        EveryTime,
        /// <summary>The program ended with the project open, without closing it.</summary>
        ApplicationWasNotClosedCorrectly
    }

    /// <summary>An automatic backup of a project file, kept in the backup folder as "Id.dmeproj".</summary>
    public class BackupItem
    {
        /// <summary>The item that stands for "no backup".</summary>
        public static readonly BackupItem Empty = new BackupItem { Id = Guid.Empty };

        public Guid Id { get; set; }

        /// <summary>The project file the backup was taken of.</summary>
        public string FileName { get; set; }

        public string Name { get; set; }

        public RecoverReason RecoverType { get; set; }

        /// <summary>The step of the work at which the backup was taken, e.g. "Transformation".</summary>
        public string StageName { get; set; }

        public DateTime TimeStamp { get; set; }
    }
}
