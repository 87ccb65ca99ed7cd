/*
 * Adds a bindable selection flag to a user role wrapper so roles can be picked in a list. The flag
 * is held only in this view model, not in the UserRole model, and a change notification is raised
 * only when its value actually changes.
 */
#region

using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class SelectableUserRoleViewModel : UserRoleViewModel, ISelectable
    {
        #region Private Fields
        private bool _IsSelected;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the value specifying whether this rows selector control is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected == value)
                    return;

                _IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }
        #endregion

        #region Constructors
        public SelectableUserRoleViewModel(UserRole UserRole) : base(UserRole)
        {
        }
        #endregion
    }
}
