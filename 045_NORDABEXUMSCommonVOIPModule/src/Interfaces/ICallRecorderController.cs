using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.VOIPModule.Interfaces
{
    /// <summary>
    /// Provides an interface for an assembly to provide recordings of phone calls.
    /// </summary>
    public interface ICallRecorderController
    {
        /// <summary>
        /// When false, callers are not expected to use ICallRecorderConfigurationController; true
        /// means a client-side settings dialog is offered.
        /// </summary>
        bool GetSupportsClientSideConfiguration();

        // -----------------------------------------------------------------------------------------
        /// <summary>
        /// Attaches an internal recording of a call to some entity (a customer and/or a location)
        /// within the UMS.
        /// </summary>
        /// <param name="companyID">The unique ID for the company to which the recording belongs.</param>
        /// <param name="customer">
        /// The customer to whom the recording pertains.  May be null.  May not be null if
        /// <paramref name="location"/> is null.
        /// </param>
        /// <param name="location">
        /// The location to which the recording pertains.  May be null.  May not be null if
        /// <paramref name="customer"/> is null.
        /// </param>
        /// <param name="noteID">
        /// The unique ID of the note in the UMS to which this recording pertains.  May be '0' if
        /// not associated with a note.
        /// </param>
        /// <param name="userAlteredID">
        /// The user who most-recently changed or is being associated with this recording.  This might
        /// be used by the client for logging, but it is NOT necessarily the person who created
        /// the recording, which would by nature be a user from a different user database on the
        /// phone system.
        /// </param>
        /// <param name="phoneNumber">The phone number for the party (other than the user) on the call.</param>
        /// <param name="lineExtension">
        /// The phone line extension (from VOIP when first offered or when the user transfers the call).
        /// </param>
        /// <returns>
        /// The unique ID for the recording within the UMS.  This number may later be used to get the
        /// audio data for the recording by calling <see cref="GetCallData"/>.
        /// </returns>
        int AttachRecordedCall(
            int companyID,
            Customer customer, Location location,
            int noteID, int userAlteredID,
            string phoneNumber, string lineExtension);

        // -----------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the audio data contents of a recording that was attached at some earlier time via
        /// <see cref="AttachRecordedCall"/>.
        /// </summary>
        /// <param name="recordedCallID">The non-zero recording ID returned by <see cref="AttachRecordedCall"/>.</param>
        /// <param name="data">Receives the audio data.</param>
        /// <returns>True if successful, false otherwise.</returns>
        bool GetCallData(int recordedCallID, out byte[] data);

        /// <summary>
        /// Carries the recorded call ID, the same non-zero value that AttachRecordedCall returns
        /// and GetCallData accepts.
        /// </summary>
        event RecordedCallEventHandler RecordedCallRetrieved;

        /// <summary>
        /// Called before AttachRecordedCall or GetCallData; Shutdown releases whatever Initialize
        /// set up.
        /// </summary>
        void Initialize();
        void Shutdown();

    }
}
