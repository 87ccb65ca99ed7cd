using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Client-common message numbers; each is cast to ControlEnumerations.ClientExceptionName for
    /// the message lookup, so it takes the number of its ClientExceptionName entry.
    /// </summary>
    public enum UMSClientExceptions
    {
        CHALLENGE_ANSWER_DUPLICATE_ENTRY_NOT_ALLOWED = (int)ControlEnumerations.ClientExceptionName.CHALLENGE_ANSWER_DUPLICATE_ENTRY_NOT_ALLOWED
    }
}
