/*
 * Checks that a string parses as a well-formed absolute http or https URI; any other scheme, such
 * as ftp, fails.
 */
using System;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    public static class UriUtils
    {
        public static bool IsValidUri(this string uriString, UriKind uriKind = UriKind.Absolute) 
            => Uri.TryCreate(uriString, uriKind, out var uri) && uri?.IsWellFormedOriginalString() == true && uri.IsAbsoluteUri && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }
}
