using System;

namespace gardelio.AddressVerification
{
    /// <summary>Tells the handlers of a settings change about to happen; Change false refuses it.</summary>
    public class SettingsChangingEventArgs : EventArgs
    {
        public SettingsChangingEventArgs(bool change)
        {
            Change = change;
        }

        /// <summary>Whether the change goes ahead.</summary>
        public bool Change { get; set; }
    }
}
