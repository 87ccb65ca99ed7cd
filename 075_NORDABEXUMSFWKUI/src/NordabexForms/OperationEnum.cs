namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    /// <summary>
    /// The FormMode values under the names the work order forms use. Standby is the state of a
    /// completed task's comment form: it is only shown, as in View.
    /// </summary>
    public class OperationEnum : NordabexBaseForm.FormModes
    {
        public const int Standby = View;
    }
}
