/*
 * Carries an auto-update failure as an enum member plus a flag for whether the server must
 * restart. Every constructor hands off to Init, which stores the member's integer as ErrorCode,
 * its looked-up resource text as UpdaterMessage, and the flag.
 */
using System;

namespace NORDABEX.UMS.Shared.Deployment.Exceptions
{
    public class AutoUpdaterException : Exception
    {
        public int ErrorCode { get; private set; }

        public string UpdaterMessage { get; private set; }

        public bool ServerRestartRequired { get; private set; }

        /// <summary>
        /// With no message passed, the base Exception keeps its default message, so the localized
        /// text is only in UpdaterMessage.
        /// </summary>
        public AutoUpdaterException(Enum mappedException, bool restartServer = false)
        {
            Init(mappedException, restartServer);
        }

        public AutoUpdaterException(Enum mappedException, string message, bool restartServer = false) : base(message)
        {
            Init(mappedException, restartServer);
        }

        public AutoUpdaterException(Enum mappedException, string message, Exception innerException, bool restartServer = false) : base(message, innerException)
        {
            Init(mappedException, restartServer);
        }

        private void Init(Enum mappedException, bool restartServer = false)
        {
            ErrorCode = Convert.ToInt32(mappedException);
            UpdaterMessage = mappedException.GetEnumResourceMessage();
            ServerRestartRequired = restartServer;
        }
    }
}
