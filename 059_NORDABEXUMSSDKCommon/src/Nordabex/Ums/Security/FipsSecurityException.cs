using System;

namespace Nordabex.Ums.Security
{
    /// <summary>
    /// Raised when an algorithm cannot be used because the machine allows only FIPS-certified ones.
    /// </summary>
    [Serializable]
    public class FipsSecurityException : Exception
    {
        public FipsSecurityException(string message) : base(message)
        {
        }
    }
}
