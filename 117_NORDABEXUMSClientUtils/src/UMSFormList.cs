namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// The form ids the client gives a form it opens (FormID, which AccessManager reads as the
    /// form's activity).
    /// </summary>
    public enum UMSFormList
    {
        // The utility (service) maintenance form edits a location's services.
        Utility = (int)NORDABEX.UMS.FWK.UI.UMSActivity.EditServices
    }
}
