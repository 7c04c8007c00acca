namespace gardelio.AddressVerification
{
    /// <summary>
    /// The address-verification settings of a project and of its sources; the settings the
    /// address-verification screen edits come with it.
    /// </summary>
    public class AddressVerificationSettings
    {
    }
}
