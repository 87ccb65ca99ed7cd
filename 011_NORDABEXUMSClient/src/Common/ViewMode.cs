namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// The int values a form's FormMode holds, under the name the admin menu's company command uses.
    /// </summary>
    public class ViewMode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes
    {
    }
}
