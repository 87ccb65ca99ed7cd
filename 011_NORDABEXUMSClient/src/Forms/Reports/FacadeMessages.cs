namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Keys of the client messages that the report forms look up by number (the key is the
    /// member's value as text, as for ClientExceptionName). They take numbers after the last
    /// ClientExceptionName key, so the two never name the same message.
    /// </summary>
    public enum FacadeMessages
    {
        // At least one backflow size must be chosen.
        SelectBackflowSize = 1000609,
        // At least one backflow (assembly) type must be chosen.
        SelectBackflowType = 1000610
    }
}
