using System;
using System.Collections.Generic;

namespace gardelio.Data.Clean
{
    /// <summary>
    /// The top-level domains an e-mail address may end in: those ICANN delegated first (the
    /// generic ones and every two-letter country code), or the newer generic ones of common use.
    /// </summary>
    public class TLDs
    {
        public enum TLDsType
        {
            ICANN,
            IWork
        }

        private static readonly string[] IcannGeneric =
        {
            "com", "org", "net", "edu", "gov", "mil", "int", "info", "biz", "name", "pro", "aero", "coop", "museum",
            "mobi", "asia", "tel", "travel", "jobs", "cat", "post", "xxx", "arpa"
        };

        private static readonly string[] NewGeneric =
        {
            "app", "dev", "online", "site", "shop", "store", "tech", "cloud", "email", "xyz", "club", "live", "life",
            "world", "today", "company", "solutions", "services", "agency", "digital", "media", "network", "systems",
            "global", "group", "design", "blog", "news", "space", "website", "studio", "works", "center", "team"
        };

        private readonly HashSet<string> _domains;
        private readonly TLDsType _type;

        public TLDs(TLDsType type)
        {
            _type = type;
            _domains = new HashSet<string>(type == TLDsType.ICANN ? IcannGeneric : NewGeneric, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Whether the domain (without its dot) is one of these.</summary>
        public bool Contains(string domain)
        {
            return _domains.Contains(domain)
                || _type == TLDsType.ICANN && domain.Length == 2 && char.IsLetter(domain[0]) && char.IsLetter(domain[1]);
        }
    }
}
