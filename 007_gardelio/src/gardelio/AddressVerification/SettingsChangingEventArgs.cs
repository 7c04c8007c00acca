using System;

namespace gardelio.AddressVerification
{
    /// <summary>Asks the listeners whether the address-verification settings may change; one that says no sets Change to false.</summary>
    public class SettingsChangingEventArgs : EventArgs
    {
        public SettingsChangingEventArgs(bool change)
        {
            Change = change;
        }

        /// <summary>Whether the change may go ahead.</summary>
        public bool Change { get; set; }
    }
}
