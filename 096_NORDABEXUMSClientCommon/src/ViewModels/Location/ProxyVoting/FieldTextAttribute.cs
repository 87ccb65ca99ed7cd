namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    /// <summary>
    /// Marks an enumeration value with its display text key, stored in the inherited Description
    /// so Description readers see the same text.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class FieldTextAttribute : System.ComponentModel.DescriptionAttribute
    {
        public FieldTextAttribute(string fieldText) : base(fieldText)
        {
        }
    }
}
