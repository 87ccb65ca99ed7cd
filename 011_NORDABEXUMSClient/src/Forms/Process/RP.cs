namespace NORDABEX.UMS.Client.Forms.Process
{
    /// <summary>
    /// The caption lookup that the process forms' designers call: each key ("oid_..." for the
    /// shared captions, "id_Form_StrN" for a form's own) names a text in the client label table.
    /// </summary>
    internal static class RP
    {
        internal static string Get(string key)
        {
            return NORDABEX.UMS.Client.Utils.Globalization.GetString(key);
        }
    }
}
