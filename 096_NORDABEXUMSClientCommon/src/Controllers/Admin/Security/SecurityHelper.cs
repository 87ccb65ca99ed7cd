/*
 * Gathers security helpers for the client. They read security settings from the remote setting
 * service, check a new password against the remote password history, attach the server-configured
 * user, password and role validators to view models, and fill filter-condition view models with
 * the columns used to search permissions and users. The flags enum chooses which user columns a
 * filter offers. Settings are fetched remotely on each call, and a missing or unparsable value
 * falls back to a fixed default.
 */
using System;
using System.Linq;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    /// <summary>
    /// Flag values combine with |; Default is 1+2+8+16 = 27, which leaves out MiddleName.
    /// </summary>
    [Flags]
    public enum UserFilterConditionsType
    {
        UserID = 1 << 0,
        FirstName = 1 << 1,
        MiddleName = 1 << 2,
        LastName = 1 << 3,
        DisplayName = 1 << 4,
        Default = UserID | FirstName | LastName | DisplayName,
        // The assign-user-reports wizard filters its user lists by first and last name.
        FirstAndLastName = FirstName | LastName
    }

    public static class SecurityHelper
    {
        public static bool IsActiveDirectoryEnabled()
        {
            // A missing setting or a non-integer value counts as 0, so Active Directory is
            // reported off; any nonzero integer converts to true.
            int Value = 0;
            SystemSetting Setting = RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.ActiveDirectoryAuthentication));
            if (Setting == null || !int.TryParse(Setting.SettingValue, out Value))
                Value = 0;
            return Convert.ToBoolean(Value);
        }

        internal static ValidatePasswordResult ValidateNewPassword(UserViewModel User)
        {
            if (User == null)
                throw new ArgumentNullException(nameof(User));

            int NoRepeatPwdCount;
            SystemSetting Setting = RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.NoRepeatPwdCount));
            // When the count setting is missing or unparsable, int.MaxValue is passed as the
            // history count; a configured 0 or negative value skips the remote check.
            if (Setting == null || !int.TryParse(Setting.SettingValue, out NoRepeatPwdCount))
                NoRepeatPwdCount = int.MaxValue;
            // The remote PasswordRepeatCheck returning true means the new password matches one in
            // the user's history, which gives Repeated.
            if (NoRepeatPwdCount > 0 && RemoteObjects.Invoke<IAdministration, bool>(r => r.PasswordRepeatCheck(User.UserIDNo, User.NewPassword, NoRepeatPwdCount)))
                return ValidatePasswordResult.Repeated;
            return ValidatePasswordResult.Success;
        }

        internal static void SetUserIDValidators(UserViewModel User)
        {
            if (User == null)
                throw new ArgumentNullException(nameof(User));

            // Each Create call fetches its own setting from the server, so the validators reflect
            // the settings at the moment they are assigned.
            User.UserIDMinimumLengthValidator = UMSUserNameMinimumLengthValidator.Create();
            User.UniqueUserIDValidator = UMSUniqueUserIDValidator.Create();
        }

        internal static void SetPasswordValidators(UserViewModel User)
        {
            if (User == null)
                throw new ArgumentNullException(nameof(User));

            // Five validators, each built from its own remote setting, so each call makes five
            // setting fetches.
            User.PasswordMinimumLengthValidator = UMSPasswordMinimumLengthValidator.Create();
            User.PasswordRequireMixedCaseValidator = UMSPasswordRequireMixedCaseValidator.Create();
            User.PasswordRequireNumberValidator = UMSPasswordRequireNumberValidator.Create();
            User.PasswordRequireSpecialValidator = UMSPasswordRequireSpecialValidator.Create();
            User.PasswordRepeatedValidator = UMSPasswordRepeatedValidator.Create();
        }

        internal static void SetRoleValidators(RoleViewModel Role)
        {
            if (Role == null)
                throw new ArgumentNullException(nameof(Role));

            Role.UniqueRoleNameValidator = UniqueRoleNameValidator.Create();
        }

        #region Filter Conditions

        public static void SetupPermissionsFilterConditions(Client.Common.ViewModels.Common.FilterConditions.FilterConditionsViewModel FilterConditions)
        {
            // Activity is added first and becomes the default field of the first condition.
            var ActivityFilterField = FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditRole.ActivityDesc"), "Activity");
            FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditRole.GroupDesc"), "GroupDesc");
            FilterConditions.FirstFilterCondition.FilterFieldInfo = ActivityFilterField;
            // Defaults to Contains matching; if the view model offers no Contains wildcard,
            // WildcardType becomes null.
            FilterConditions.FirstFilterCondition.WildcardType = FilterConditions.AllWildcardTypes.Where(o => o.SearchWildcard == FWK.UI.ControlEnumerations.SearchWildcard.Contains).FirstOrDefault();
        }

        public static void SetupUserFilterConditions(Client.Common.ViewModels.Common.FilterConditions.FilterConditionsViewModel FilterConditions)
        {
            // Default offers User ID, first, last and display name, with Contains matching.
            SetupUserFilterConditions(FilterConditions, UserFilterConditionsType.Default, FWK.UI.ControlEnumerations.SearchWildcard.Contains);
        }

        public static void SetupUserFilterConditions(Client.Common.ViewModels.Common.FilterConditions.FilterConditionsViewModel FilterConditions, UserFilterConditionsType Type, FWK.UI.ControlEnumerations.SearchWildcard Wildcard)
        {
            // Fields are added in a fixed order, so the first selected flag in this order becomes
            // the default field; for example, FirstAndLastName adds FirstName then LastName and
            // picks FirstName.
            if (Type.HasFlag(UserFilterConditionsType.UserID))
                FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Users.UserID"), "UserID");
            if (Type.HasFlag(UserFilterConditionsType.FirstName))
                FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Users.FirstName"), "FirstName");
            if (Type.HasFlag(UserFilterConditionsType.MiddleName))
                FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Users.MiddleName"), "MiddleName");
            if (Type.HasFlag(UserFilterConditionsType.LastName))
                FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Users.LastName"), "LastName");
            if (Type.HasFlag(UserFilterConditionsType.DisplayName))
                FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Users.DisplayName"), "DisplayName");

            // Takes the first field in the whole collection, which includes any fields added
            // before this call; with no fields at all, the first condition's field is left
            // unchanged.
            var DefaultFilterField = FilterConditions.AllFilterFields.FirstOrDefault();
            if (DefaultFilterField != null)
                FilterConditions.FirstFilterCondition.FilterFieldInfo = DefaultFilterField;

            // FirstOrDefault gives null if the requested wildcard is not among AllWildcardTypes.
            FilterConditions.FirstFilterCondition.WildcardType = FilterConditions.AllWildcardTypes.Where(o => o.SearchWildcard == Wildcard).FirstOrDefault();
        }

        #endregion Filter Conditions
    }
}
