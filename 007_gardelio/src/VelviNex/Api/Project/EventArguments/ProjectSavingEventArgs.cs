using System;

namespace VelviNex.Api.Project.EventArguments
{
    /// <summary>A project is about to be written to a file.</summary>
    public class ProjectSavingEventArgs : EventArgs
    {
    }

    /// <summary>A project was written to a file, or the write failed.</summary>
    public class ProjectSavedEventArgs : EventArgs
    {
    }
}
