using System;

namespace VelviNex.Api.Project.EventArguments
{
    /// <summary>A project is about to be written to a file.</summary>
    public class ProjectSavingEventArgs : EventArgs
    {
        public ProjectSavingEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }

    /// <summary>A project was written to a file (Saved false when the write failed).</summary>
    public class ProjectSavedEventArgs : EventArgs
    {
        public ProjectSavedEventArgs(string fileName, bool saved)
        {
            FileName = fileName;
            Saved = saved;
        }

        public string FileName { get; }
        public bool Saved { get; }
    }
}
