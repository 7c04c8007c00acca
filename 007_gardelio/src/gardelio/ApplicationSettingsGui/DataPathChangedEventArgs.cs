using System;

namespace gardelio.ApplicationSettingsGui
{
    /// <summary>The data folder before and after the settings changed it.</summary>
    public class DataPathChangedEventArgs : EventArgs
    {
        public DataPathChangedEventArgs(string oldPath, string newPath)
        {
            OldPath = oldPath;
            NewPath = newPath;
        }

        public string OldPath { get; }

        public string NewPath { get; }
    }
}
