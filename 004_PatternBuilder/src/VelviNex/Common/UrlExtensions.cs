using System;

namespace VelviNex.Common
{
    /// <summary>
    /// Tells whether a text is an absolute http, https or file address.
    /// </summary>
    public static class UrlExtensions
    {
        public static bool IsValidUrl(this string text)
        {
            Uri uri;
            return !string.IsNullOrWhiteSpace(text) && Uri.TryCreate(text, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFile);
        }
    }
}
