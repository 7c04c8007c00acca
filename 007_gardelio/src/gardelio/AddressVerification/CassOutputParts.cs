namespace gardelio.AddressVerification
{
    /// <summary>The output parts of address verification, each a column of the transformed table.</summary>
    public enum CassOutputParts
    {
        /// <summary>The key that matching compares verified addresses by.</summary>
        MatchKey
    }
}
