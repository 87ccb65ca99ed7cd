/*
 * Declares a permission-change handler signature that receives a FormMode value.
 */
namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    public delegate void PermissionChangedHandler(FormMode enmMode);
}
