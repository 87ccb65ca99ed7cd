/*
 * Rejects a role name on a RoleViewModel that matches, ignoring case, the name of a role already
 * stored. Create fetches the role list once from IAdministration and copies the names into an
 * array, and IsValid compares against that copy while letting a role keep its own initial name.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;


namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    public class UniqueRoleNameValidator : ICustomInstanceValidator
    {
        public static UniqueRoleNameValidator Create()
        {
            var validator = new UniqueRoleNameValidator();

            ModelCollection<Role> roles = RemoteObjects.Invoke((IAdministration r) => r.ListRoles());
            if (roles == null)
            {
                // With no role list returned the array is empty and no name counts as a duplicate.
                validator.ExistingRoleNames = new string[] { };
            }
            else
            {
                validator.ExistingRoleNames = roles.Select(o => o.RoleName).ToArray();
            }

            return validator;
        }

        public IEnumerable<string> ExistingRoleNames { get; set; }

        private UniqueRoleNameValidator()
        {
        }

        public bool IsValid(object Instance, object Value)
        {
            var roleViewModel = Instance as RoleViewModel;
            // Instances of any other type, or null, fail validation.
            if (roleViewModel == null) return false;

            // Convert.ToString turns a null value into an empty string before the name checks.
            string stringValue = Convert.ToString(Value);
            if (!ValidateRoleName(roleViewModel, stringValue)) return false;

            return true;
        }

        private bool ValidateRoleName(RoleViewModel Role, string RoleName)
        {
            // Compares the value being validated with the initial name, ignoring case; an
            // unchanged name is not flagged as a duplicate of itself.
            if (String.Equals(Role.InitialRoleName, RoleName, StringComparison.OrdinalIgnoreCase)) return true;
            // An existing "Managers" makes "MANAGERS" invalid for another role, but a role whose
            // initial name was "managers" may keep it.
            if (ExistingRoleNames.Contains(RoleName, StringComparer.OrdinalIgnoreCase)) return false;
            
            return true;
        }

        /// <summary>
        /// No custom message is supplied: returns false without changing the ref arguments.
        /// </summary>
        public bool UpdateErrorMessage(ref ClientExceptionName ClientExceptionName, ref string[] ReplacementText)
        {
            return false;
        }
    }
}
