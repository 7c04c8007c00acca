/*
 * Event data holding a Count and a SettingsInSync flag.
 */
using System;

namespace gardelio.EngineGUI.ResultControls.Final_Export
{
    public class DataSourceEventArgs : EventArgs
    {
        public int Count;
        public bool SettingsInSync;
    }
}
