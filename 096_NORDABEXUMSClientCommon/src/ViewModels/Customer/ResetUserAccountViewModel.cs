using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
    /// <summary>
    /// Provides a viewmodel for representing user accounts.
    /// </summary>
    public class ResetUserAccountViewModel : ViewModelBase
    {
        private UserAccountViewModel _UserAccount;
        private bool _EmailTemporaryPassword;
        private bool _IsActive;

        /// <summary>
        /// Represents user account contents.
        /// </summary>
        public UserAccountViewModel UserAccount
        {
            get
            {
                return _UserAccount;
            }
            set
            {
                if (_UserAccount == value)
                {
                    return;
                }

                // The old account is detached before being replaced, and the new one attached
                // after.
                if (_UserAccount != null)
                {
                    DetachUserAccount(_UserAccount);
                }

                _UserAccount = value;

                if (_UserAccount != null)
                {
                    // Attaching copies the user's active state into IsActive, so the checkbox
                    // starts from the stored value.
                    AttachUserAccount(_UserAccount);
                }

                OnPropertyChanged(() => UserAccount);
                OnPropertyChanged(() => UserID);
                OnPropertyChanged(() => UserDisplayName);
                OnPropertyChanged(() => UserEmail);
            }
        }

        /// <summary>
        /// The ID of the user.
        /// </summary>
        public string UserID
        {
            get
            {
                // Returns empty text rather than null so bindings show nothing when no account is
                // set.
                return UserAccount?.User?.UserID ?? string.Empty;
            }
        }

        public int UserIDNo
        {
            get
            {
                // -1 means no account is attached.
                return UserAccount?.UserIDNo ?? -1;
            }
        }

        /// <summary>
        /// The display name of the user.
        /// </summary>
        public string UserDisplayName
        {
            get
            {
                return UserAccount?.User?.DisplayName ?? string.Empty;
            }
        }

        /// <summary>
        /// The email of teh user.
        /// </summary>
        public string UserEmail
        {
            get
            {
                return UserAccount?.User?.EmailAddress ?? string.Empty;
            }
        }

        /// <summary>
        /// True to generate a new temporary password and send it to the user; otherwise false.
        /// </summary>
        public bool EmailTemporaryPassword
        {
            get
            {
                return _EmailTemporaryPassword;
            }
            set
            {
                if (_EmailTemporaryPassword == value)
                {
                    return;
                }

                _EmailTemporaryPassword = value;
                OnPropertyChanged(() => EmailTemporaryPassword);
            }
        }

        /// <summary>
        /// True to enable the user account; otherwise false.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                if (_IsActive == value)
                {
                    return;
                }

                _IsActive = value;
                OnPropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// Attaches user account information to fields.
        /// </summary>
        /// <param name="userAccount"> The user account information. </param>
        private void AttachUserAccount(UserAccountViewModel userAccount)
        {
            // Throws on null input or a missing User, so every account assigned must carry a user.
            if (userAccount == null)
            {
                throw new ArgumentNullException("userAccount");
            }

            if (userAccount.User == null)
            {
                throw new ArgumentException("No user associated with user account.", "userAccount");
            }

            // Goes through the IsActive setter, so the property change is raised when the value
            // differs.
            IsActive = userAccount.User.IsActive;
        }

        /// <summary>
        /// Detaches user account information from fields.
        /// </summary>
        /// <param name="userAccount"> The user account information. </param>
        private void DetachUserAccount(UserAccountViewModel userAccount)
        {
            if (userAccount == null)
            {
                throw new ArgumentNullException("userAccount");
            }

            if (userAccount.User == null)
            {
                throw new ArgumentException("No user associated with user account.", "userAccount");
            }
        }
    }
}
