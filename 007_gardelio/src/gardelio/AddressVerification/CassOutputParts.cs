namespace gardelio.AddressVerification
{
    /// <summary>The parts of a verified address that address verification can add to a source's transformed table.</summary>
    public enum CassOutputParts
    {
        /// <summary>The delivery line (house number and street) as the postal data writes it.</summary>
        Address,

        /// <summary>The second address line (unit), standardised.</summary>
        Address2,

        City,

        State,

        /// <summary>The five-digit ZIP code.</summary>
        Zip,

        /// <summary>The four digits of ZIP+4.</summary>
        Zip4,

        /// <summary>A key that every record of the same delivery point gets.</summary>
        MatchKey,

        /// <summary>Why an address was not verified; empty for a verified one.</summary>
        ErrorCode
    }
}
