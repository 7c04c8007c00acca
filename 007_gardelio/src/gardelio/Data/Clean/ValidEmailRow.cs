using System.Text.RegularExpressions;

namespace gardelio.Data.Clean
{
    /// <summary>An e-mail address split into its parts, made only from a valid address.</summary>
    public class ValidEmailRow
    {
        private static readonly Regex AddressPattern = new Regex(
            @"^\s*(?<local>[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*)@(?<domain>([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+(?<tld>[A-Za-z]{2,63}))(?<rest>.*)$");

        private ValidEmailRow(string localPart, string domain)
        {
            LocalPart = localPart;
            Domain = domain;
        }

        public string LocalPart { get; }

        public string Domain { get; }

        public string Address => LocalPart + "@" + Domain;

        /// <summary>
        /// The address in the text, or null when there is none or its top-level domain is in
        /// neither list; what follows the address is given back as the unwanted part.
        /// </summary>
        public static ValidEmailRow Validate(string text, out string unwantedPart, TLDs tlds, TLDs otherTlds)
        {
            unwantedPart = string.Empty;
            var match = AddressPattern.Match(text ?? string.Empty);
            if (!match.Success)
                return null;
            var tld = match.Groups["tld"].Value;
            if (!tlds.Contains(tld) && !otherTlds.Contains(tld))
                return null;
            unwantedPart = match.Groups["rest"].Value;
            if (unwantedPart.Trim().Length > 0 && !char.IsWhiteSpace(unwantedPart[0]) && unwantedPart[0] != ',' && unwantedPart[0] != ';')
                return null;
            return new ValidEmailRow(match.Groups["local"].Value, match.Groups["domain"].Value);
        }
    }
}
