using System;
using System.Collections.Generic;

namespace Nordabex.Shared.Utilities
{
    /// <summary>
    /// The fixed lists the client installer works from: the client architectures it can install,
    /// the bundle packages that hold the client, and the command line arguments it handles itself.
    /// </summary>
    public static class ClientCollections
    {
        /// <summary>
        /// Architecture key (the ClientBitness variable) to the text shown for it; keys match
        /// case-insensitively.
        /// </summary>
        public static IDictionary<string, string> ServiceArchitectures { get; } =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "UMSx64", "64-bit" },
                { "UMSx86", "32-bit" },
            };

        /// <summary>
        /// Bundle package ids of the client, one for each architecture.
        /// </summary>
        public static IList<string> Packages { get; } = new List<string>
        {
            "UmsClientx64",
            "UmsClientx86",
        };

        /// <summary>
        /// Command line arguments handled by the client installer rather than set as variables.
        /// </summary>
        public static List<string> HandledArgs { get; } = new List<string>
        {
            "InstallUms",
            "ClientBitness",
        };
    }
}
