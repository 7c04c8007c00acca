// Stand-in for the AccuZip address-verification engine (a commercial postal engine with monthly postal data, not
// served by any registry): the result of verifying one address, as the address-verification block of the
// transformation reads it.
namespace AccuZip
{
    /// <summary>
    /// The parts of a verified address. For an address found in the data they are the data's (the
    /// street corrected, the ZIP+4 and the match key filled); for one not found they are the input's
    /// parts standardised, with no ZIP+4 and no match key, and ErrorCode says why.
    /// </summary>
    public sealed class CassResult
    {
        /// <summary>No address line was given.</summary>
        internal const string NoAddress = "E1";

        /// <summary>Neither the ZIP code nor the city and state are in the data.</summary>
        internal const string ZipNotFound = "E2";

        /// <summary>The data has no street of that name (or one close to it) in that ZIP code or city.</summary>
        internal const string StreetNotFound = "E3";

        /// <summary>The street is in the data, but not with that house number.</summary>
        internal const string HouseNumberNotFound = "E4";

        /// <summary>The delivery line: house number and street.</summary>
        public string Address { get; internal set; }

        /// <summary>The second line (unit), standardised.</summary>
        public string Address2 { get; internal set; }

        public string City { get; internal set; }

        public string State { get; internal set; }

        /// <summary>The five-digit ZIP code.</summary>
        public string Zip { get; internal set; }

        /// <summary>The four digits that follow the ZIP code; empty when the address was not found.</summary>
        public string Zip4 { get; internal set; }

        /// <summary>A key the same delivery point always gets (ZIP, ZIP+4, house number, unit); empty when not found.</summary>
        public string MatchKey { get; internal set; }

        /// <summary>Empty when the address was found, else one of the codes above.</summary>
        public string ErrorCode { get; internal set; }
    }
}
