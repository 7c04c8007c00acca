using System;

namespace gardelio.AddressVerification
{
    /// <summary>
    /// The address-verification settings of a project and of its sources; the settings the
    /// address-verification screen edits come with it.
    /// </summary>
    public class AddressVerificationSettings
    {
        /// <summary>Raised before the output columns change; a handler may refuse by setting Change to false.</summary>
        public event EventHandler<SettingsChangingEventArgs> OutputSettingsChanging;

        /// <summary>Raised after the output columns changed.</summary>
        public event EventHandler OutputSettingsChanged;

        /// <summary>The name of the transformed table's column that holds an output part of the verification.</summary>
        public static string GetColumnName(CassOutputParts part)
        {
            return "CASS_" + part.ToString().ToUpperInvariant();
        }
    }
}
