using System.Collections.Generic;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// The proper-case settings of one column: whether its words are written with a capital
    /// first letter, and the rules for names (Mc, O', the particles de, la, van…) and
    /// abbreviations. Written as text (see ToString), a column's settings read
    /// "+ Mc O' De [AB]": "+" or "-" for proper case on or off, then a token per rule that is on.
    /// </summary>
    public class ProperCaseSettings
    {
        private const string OnToken = "+";
        private const string OffToken = "-";
        private const string McToken = "Mc";
        private const string OToken = "O'";
        private const string DeLaToken = "De";
        private const string AbbreviationsToken = "[AB]";

        /// <summary>Whether the column is written in proper case.</summary>
        public bool UseProperCase { get; set; }

        /// <summary>The letter after a leading Mc is a capital too: McDonald.</summary>
        public bool ToUpperAfterMc { get; set; }

        /// <summary>The letter after a leading O' is a capital too: O'Brien.</summary>
        public bool ToUpperAfterO { get; set; }

        /// <summary>
        /// The name particles (de, la, del, van, von…) get a capital like other words: De La Cruz.
        /// Otherwise they are written in lower case, except as the first word: Juan de la Cruz.
        /// </summary>
        public bool ToUpperDeLa { get; set; }

        /// <summary>
        /// Words written all in capitals (IBM, USA) are left as they are, unless the whole value
        /// is in capitals.
        /// </summary>
        public bool LeaveAbbreviations { get; set; }

        public ProperCaseSettings Clone()
        {
            return (ProperCaseSettings)MemberwiseClone();
        }

        /// <summary>The settings a text written by ToString stands for; all off for an empty text.</summary>
        public static ProperCaseSettings Parse(string text)
        {
            text = text ?? string.Empty;
            var tokens = new HashSet<string>(text.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
            return new ProperCaseSettings
            {
                UseProperCase = tokens.Contains(OnToken),
                ToUpperAfterMc = tokens.Contains(McToken),
                ToUpperAfterO = tokens.Contains(OToken),
                ToUpperDeLa = tokens.Contains(DeLaToken),
                LeaveAbbreviations = tokens.Contains(AbbreviationsToken)
            };
        }

        public override string ToString()
        {
            var tokens = new List<string> { UseProperCase ? OnToken : OffToken };
            if (ToUpperAfterMc)
                tokens.Add(McToken);
            if (ToUpperAfterO)
                tokens.Add(OToken);
            if (ToUpperDeLa)
                tokens.Add(DeLaToken);
            if (LeaveAbbreviations)
                tokens.Add(AbbreviationsToken);
            return string.Join(" ", tokens);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ProperCaseSettings;
            return other != null
                   && other.UseProperCase == UseProperCase
                   && other.ToUpperAfterMc == ToUpperAfterMc
                   && other.ToUpperAfterO == ToUpperAfterO
                   && other.ToUpperDeLa == ToUpperDeLa
                   && other.LeaveAbbreviations == LeaveAbbreviations;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public static bool operator ==(ProperCaseSettings left, ProperCaseSettings right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(ProperCaseSettings left, ProperCaseSettings right)
        {
            return !(left == right);
        }
    }
}
