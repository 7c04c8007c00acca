namespace gardelio.ConnectorsGUI.Salesforce.Helpers
{
    /// <summary>The settings of a Salesforce profile that SfProfileManager.Validate checks.</summary>
    public enum SfCredentialType
    {
        ProfileName,
        UserName,
        Password,
        SecurityToken
    }
}
