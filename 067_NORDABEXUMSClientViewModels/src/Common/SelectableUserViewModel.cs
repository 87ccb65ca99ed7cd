/*
 * Adds a bindable selection flag to a user wrapper for picking users in a list. The flag is kept
 * in this view model alone rather than in the User model, and setting it to its current value
 * raises no notification.
 */
#region

using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class SelectableUserViewModel : UserViewModel, ISelectable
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
        public SelectableUserViewModel(User User) : base(User)
        {
        }
        #endregion
    }
}
