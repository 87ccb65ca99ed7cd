/*
 * Checks that a user ID entered on a UserViewModel does not clash, ignoring case, with the IDs of
 * existing users. Create loads all users once through the remote IAdministration service and keeps
 * only their IDs, so the validator works against that snapshot; IsValid then accepts the
 * instance's own initial ID and rejects any other ID already in the list.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    public class UMSUniqueUserIDValidator : ICustomInstanceValidator
    {
        public static UMSUniqueUserIDValidator Create()
        {
            var validator = new UMSUniqueUserIDValidator();

            ModelCollection<User> users = RemoteObjects.Invoke((IAdministration r) => r.ListAllUsers());
            if (users == null)
            {
                // With no user list returned the array is empty, so every value is accepted.
                validator.ExistingUserIDs = new string[] { };
            }
            else
            {
                validator.ExistingUserIDs = users.Select(o => o.UserID).ToArray();
            }

            return validator;
        }

        public IEnumerable<string> ExistingUserIDs { get; set; }

        private UMSUniqueUserIDValidator() { }

        public bool IsValid(object Instance, object Value)
        {
            var userViewModel = Instance as UserViewModel;
            // Any instance that is not a UserViewModel, including null, is rejected.
            if (userViewModel == null) return false;

            // A null value converts to an empty string, which is then checked like any other ID.
            string stringValue = Convert.ToString(Value);
            if (!ValidateUserID(userViewModel, stringValue)) return false;

            return true;
        }

        private bool ValidateUserID(UserViewModel User, string UserID)
        {
            // The validated value, ignoring case, is compared with the initial ID; an unchanged ID
            // is accepted.
            if (String.Equals(User.InitialUserID, UserID, StringComparison.OrdinalIgnoreCase)) return true;
            // Linear, case-insensitive scan: with "Admin" stored, "admin" is rejected unless it
            // matches the initial ID.
            if (ExistingUserIDs.Contains(UserID, StringComparer.OrdinalIgnoreCase)) return false;

            return true;
        }

        /// <summary>
        /// Returns false and leaves both ref arguments unchanged.
        /// </summary>
        public bool UpdateErrorMessage(ref ClientExceptionName ClientExceptionName, ref string[] ReplacementText)
        {
            return false;
        }
    }
}
