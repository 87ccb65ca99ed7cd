/*
 * Adds an IsSelected flag to RoleViewModel so roles can be listed as ISelectable items; the flag
 * lives only in the view model and is never written to the Role model.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class SelectableRoleViewModel : RoleViewModel, ISelectable
    {
        #region Declarations
        private bool _IsSelected;

        #endregion


        #region Properties

        public bool IsSelected
        {
            get { return this._IsSelected; }
            set { 
                if(this._IsSelected == value)
                    return;
                
                this._IsSelected = value;
                // Because RoleViewModel overrides OnPropertyChanged, toggling the selection also
                // stamps the current user id on the role model's UserAltered.
                this.OnPropertyChanged(() => this.IsSelected);
            }
        }
        #endregion


        public SelectableRoleViewModel(Role Role) : base(Role) { }
    }
}
