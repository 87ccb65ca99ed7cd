/*
 * Read-only view model over a GLAccount: its ID, account number, description and active flag pass
 * straight through to the model, with no setters or notifications.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class GLAccountViewModel : ViewModelBase<GLAccount>
    {
        public int GLAccountID => Model.GLAccountID;

        public string GLAccountNo => Model.GLAccountNo;

        public string Description => Model.Description;

        public bool IsActive => Model.IsActive;

        public GLAccountViewModel(GLAccount GLAccount) : base(GLAccount) { }
    } 
}
