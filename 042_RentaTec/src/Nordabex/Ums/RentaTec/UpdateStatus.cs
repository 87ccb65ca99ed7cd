namespace Nordabex.Ums.RentaTec
{
    public enum UpdateStatus
    {
        /// <summary>
        /// None is the default value, so an unset status reads as None.
        /// </summary>
        None,

        Checking,

        NotAvailable,
        Detected,

        DownloadStarted,
        DownloadProgress,
        DownloadError,

        DownloadCompleted,
        Initializing,
        Applying,

        Aborted,
        Error,
        Completed,
        CancelError,

        /// <summary>
        /// UserCancelling is the in-between state before UserCancelled.
        /// </summary>
        UserCancelling,
        UserCancelled,

        /// <summary>
        /// The names the client's update check reads, for the same values as above.
        /// </summary>
        CheckingForUpdates = Checking,
        UpdateAvailable = Detected,
        NoUpdateAvailable = NotAvailable,
        UpdateCheckError = Error
    }
}
