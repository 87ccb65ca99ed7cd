using System.Security.Cryptography;

namespace Nordabex.Ums.Security.Cryptography
{
    /// <summary>
    /// Security state of this machine.
    /// </summary>
    public static class SecurityInfo
    {
        /// <summary>
        /// True when the machine allows only FIPS-certified algorithms.
        /// </summary>
        public static bool FipsEnabled
        {
            get { return CryptoConfig.AllowOnlyFipsAlgorithms; }
        }
    }
}
