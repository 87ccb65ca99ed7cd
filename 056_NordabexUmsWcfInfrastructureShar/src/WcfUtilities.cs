/*
 * Extension helpers: a check that decides whether a cached channel factory can be reused, and
 * string helpers that trim or add slashes and join a base URL with a relative path.
 */
using System;
using System.Runtime.Remoting;
using System.ServiceModel;
using System.IO;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    public static class WcfUtilities
    {
        /// <summary>
        /// Created, Opening and Opened count as usable; a null factory or one that is Closing,
        /// Closed or Faulted makes GetChannelFactory build a new factory.
        /// </summary>
        public static bool IsValid<T>(this IWcfChannelFactory<T> factory)
        {
			if(factory == null)
				return false;

			switch (factory.State)
			{
				case CommunicationState.Closing:
				case CommunicationState.Closed:
				case CommunicationState.Faulted:
					return false;
			}

			return true;
        }

        public static string RemoveLeadingSlash(this string p)
        {
            if (p == null)
                throw new ArgumentNullException("p");

            // Trims every leading forward slash and platform directory separator; null throws
            // ArgumentNullException.
            return p.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public static string RemoveTrailingSlash(this string p)
        {
            if (p == null)
                throw new ArgumentNullException("p");

            return p.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public static string EnsureTrailingSlash(this string p)
        {
            if (p == null)
                throw new ArgumentNullException("p");

            // Only a forward slash counts here, unlike in the trim helpers.
            if (p.EndsWith("/"))
                return p;
            else
                return p + "/";
        }

        public static string RemoveLeadingAndTrailingSlash(this string p)
        {
            return RemoveTrailingSlash(RemoveLeadingSlash(p));
        }

        /// <summary>
        /// Example: "root" with "/Orders" gives "root/Orders", and "root/" with "Orders" gives the
        /// same; a null baseUrl or relativeUrl throws ArgumentNullException.
        /// </summary>
        public static string CombineUrl(this string baseUrl, string relativeUrl)
        {
            return string.Format("{0}{1}", baseUrl.EnsureTrailingSlash(), relativeUrl.RemoveLeadingSlash());
        }
    }
}
