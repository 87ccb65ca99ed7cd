namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// The mode numbers the server's update calls take in their Mode parameter: the same
    /// numbers as FormMode.Add and FormMode.Edit, which the other setup screens pass there.
    /// </summary>
    public static class DataBaseActionType
    {
        public const int Insert = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
        public const int Update = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
    }
}
