/*
 * Signs users in through Active Directory or through a user ID and password checked on the server,
 * then sets up the session. InitializeActiveDirectory and both Initialize overloads end in
 * InitializeCore. InitializeCore rejects vendors, runs VerifyUserStatus, then picks and switches
 * to a company. It also stores the user in AccessManager, saves the last accessed company per
 * machine and user, and logs the login in the background. For non-directory logins it finally
 * checks password expiry. Every server call goes through RemoteObjects.Invoke, and the static
 * helpers read system settings.
 */
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Threading;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ActiveDirectory;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using Convert = System.Convert;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Settings.Controllers;

namespace NORDABEX.UMS.Client.Common
{
    public class LoginHelper : FWK.UI.ILoginHelper
    {
        #region Public Methods

        /// <summary>
        /// Determines if the Active Directory enabled.
        /// </summary>
        public static bool IsActiveDirectoryEnabled()
        {
            // Starts at 0, so a missing setting or a non-integer value means disabled. Any nonzero
            // integer means enabled: "1" or "2" gives true, while "0" or "yes" gives false.
            var IsEnabled = 0;
            var setting = RemoteObjects.Invoke((ISetting r) => r.FetchSetting(SystemSettingConstants.ActiveDirectoryEnabled));
            if (setting != null)
            {
                if (!int.TryParse(setting.SettingValue, out IsEnabled)) IsEnabled = 0;
            }
            return Convert.ToBoolean(IsEnabled);
        }

		/// <summary>
		/// Gets the days left until the user's password reset due 
        /// </summary>
		public static int GetDaysLeftUntilPasswordReset(int UserIDNo)
		{
			// int.MaxValue stands for no expiry. It is returned when the setting is missing, is
			// not an integer or is 0, or when the user has an empty password.
			var expirationPeriodInDaysSetting = RemoteObjects.Invoke((ISetting r) => r.FetchSetting(SystemSettingConstants.PasswordExpirationPeriodInDays));
			if (expirationPeriodInDaysSetting == null)
			{
				return int.MaxValue;
			}

			if (!int.TryParse(expirationPeriodInDaysSetting.SettingValue, out var expirationPeriodInDays) || expirationPeriodInDays == 0)
			{
				return int.MaxValue;
			}

			// If the user has no password set don't keep track of password changes
			if (RemoteObjects.Invoke((IAdministration r) => r.FetchUserInfo(UserIDNo)).IsEmptyPassword)
			{
				return int.MaxValue;
			}

			var daysSincePwdReset = RemoteObjects.Invoke((IAdministration r) => r.DaysSincePwdChange(UserIDNo));

			// Clamped at 0, so overdue passwords report 0. A period of 90 days with 30 days since
			// the change gives 60, and with 100 days gives 0 instead of -10. InitializeCore treats
			// 0 as must change.
			return expirationPeriodInDays - daysSincePwdReset < 0 ? 0 : expirationPeriodInDays - daysSincePwdReset;
		}
		#endregion

		#region ILoginHelper Members

		public LoginResultType InitializeActiveDirectory(out string UserPrincipalName, out int UserIDNo)
        {
            // Both out parameters are set first, so every early return leaves them as null and 0.
            UserPrincipalName = null;
            UserIDNo = 0;
            try
            {
                // A failure while reading the setting is published and reported as
                // ActiveDirectoryDisabled instead of being thrown.
                if (!SecurityHelper.IsActiveDirectoryEnabled()) return LoginResultType.ActiveDirectoryDisabled;
            }
            catch (System.Exception ex)
            {
                Publisher.Publish(ex);
                return LoginResultType.ActiveDirectoryDisabled;
            }

            UserPrincipal ident;
            try
            {
                // Takes the current Windows user principal. A null result or a lookup failure is
                // reported as disabled, and failures are also published.
                ident = UserPrincipal.Current;
                if (ident == null) return LoginResultType.ActiveDirectoryDisabled;
            }
            catch (System.Exception ex)
            {
                Publisher.Publish(ex);
                return LoginResultType.ActiveDirectoryDisabled;
            }
            UserPrincipalName = ident.UserPrincipalName;
            // Copied to a local because a C# lambda cannot capture an out parameter.
            string _userPrincipalName = UserPrincipalName;
            UserIDNo = RemoteObjects.Invoke((IAdministration r) => r.ValidateActiveDirectoryUser(_userPrincipalName));
            // The server returns a positive number only for a directory user mapped to a UMS user.
            if (UserIDNo <= 0) return LoginResultType.InvalidLogin;

            return InitializeCore(UserIDNo, true);
        }

        /// <summary>
        /// Tries a directory login with the same credentials first. Only when that gives no
        /// positive ID are the credentials checked as a UMS password. The flag passed to
        /// InitializeCore records which path succeeded.
        /// </summary>
        public LoginResultType Initialize(string userID, string password, out int userIDNo)
        {
            int userIDNoAD = GetADUserIDNo(userID, password);

            if (userIDNoAD > 0)
            {
                userIDNo = userIDNoAD;
                return InitializeCore(userIDNo, true);
            }

            userIDNo = ValidateUser(userID, password);
            // Only results of -1 or below are rejected at this point.
            if (userIDNo <= -1) return LoginResultType.InvalidLogin;
            return InitializeCore(userIDNo, false);
        }

        /// <summary>
        /// Any exception, from the setting, the server or the directory, is swallowed and becomes
        /// -1, so password validation runs next. DebuggerStepThrough keeps the debugger from
        /// stepping into this method.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private int GetADUserIDNo(string UserID, string Password)
        {
            try
            {
                if (SecurityHelper.IsActiveDirectoryEnabled())
                {
                    int userIDNoAD = RemoteObjects.Invoke((IAdministration r) => r.ValidateActiveDirectoryUser(UserID));
                    // The server mapping and the directory password check must both pass, and the
                    // user ID is treated as a user principal name.
                    if (userIDNoAD > 0 && ActiveDirectoryUtils.IsValidPassword(IdentityType.UserPrincipalName, UserID, Password))
                        return userIDNoAD;
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Starts a session for a known user number without credentials, as a non-directory login,
        /// so the password-expiry checks apply.
        /// </summary>
        public LoginResultType Initialize(int userIDNo)
        {
            return InitializeCore(userIDNo, false);
        }

        public LoginResultType VerifyUserStatus(User UserDetails)
        {
            ModelCollection<Company> userCompanies;
            return VerifyUserStatus(UserDetails, out userCompanies);
        }

        /// <summary>
        /// Checks run in order, and the first failure is returned. A null or inactive user gives
        /// UserIsInactive. A missing or non-positive user type gives UsersDisabledCompanyOperation,
        /// and so does having no companies unless the user is a System Administrator. A Customer
        /// with no additional info gives CustomerUserPortalNotEnabled. userCompanies is null on the
        /// first three failures.
        /// </summary>
        private LoginResultType VerifyUserStatus(User UserDetails, out ModelCollection<Company> userCompanies)
        {
            if (UserDetails == null)
            {
                userCompanies = null;
                return LoginResultType.UserIsInactive;
            }

            if (!UserDetails.IsActive)
            {
                userCompanies = null;
                return LoginResultType.UserIsInactive;
            }

            if (UserDetails.UserType == null || UserDetails.UserType.UserTypeID <= 0)
            {
                userCompanies = null;
                return LoginResultType.UsersDisabledCompanyOperation;
            }

            UserTypeType UserType = UserDetails.UserType.UserTypeID.ToEnum<UserTypeType>();

            bool IsSysAdmin = UserType == UserTypeType.SystemAdministrator;

            userCompanies = RemoteObjects.Invoke((IAdministration r) => r.ListCompaniesInfo(UserDetails.UserIDNo));
            if (!userCompanies.Any() && !IsSysAdmin)
            {
                return LoginResultType.UsersDisabledCompanyOperation;
            }

            // Uses the company active before InitializeCore switches companies.
            if (UserType == UserTypeType.Customer && !RemoteObjects.Invoke((IAdministration r) => r.HasAdditionalInfo(UserDetails.UserIDNo,
                                                                                               (int)UserType,
                                                                                               CompanyOptions.Instance.CompanyID)))
            {
                return LoginResultType.CustomerUserPortalNotEnabled;
            }

            return LoginResultType.Success;
        }

        private LoginResultType InitializeCore(int userIDNo, bool isActiveDirectory)
        {
            // A missing user or user type skips the vendor check and is left to the null checks in
            // VerifyUserStatus.
            User userDetails = this.FetchUserInfo(userIDNo);

            var userType = userDetails?.UserType?.UserTypeID.ToEnum<UserTypeType>();
            if (userType == UserTypeType.Vendor)
                return LoginResultType.VendorsNotAllowedLogin;
            ModelCollection<Company> userCompanies;
            LoginResultType isValid = VerifyUserStatus(userDetails, out userCompanies);
            if (isValid != LoginResultType.Success)
                return isValid;

            var lastLoggedInUser = userDetails.UserID;

            if (string.IsNullOrEmpty(NORDABEXInit.MachineName))
            {
                AccessManager.MachineName = UMSClientSettings.GetClientMachineName();
            }

            // Stays 0 if the stored setting is missing or not an integer, because a failed
            // TryParse sets its out value to 0.
            var lastLoggedInCompanyID = 0;
            int.TryParse(RemoteObjects.Invoke((IAdministration r) => r.ReadSetting(UMSSettings.Last_Accessed_Company.ToString(), NORDABEXInit.MachineName, lastLoggedInUser)), out lastLoggedInCompanyID);

            // Falls back to the first listed company when nothing is stored or the stored company
            // is no longer among the user's companies: a stored 7 with companies 3 and 5 gives 3.
            // A System Administrator with no companies keeps the value that was read.
            if (lastLoggedInCompanyID == 0 || !userCompanies.Any(o => o.CompanyID == lastLoggedInCompanyID))
            {
                var companytoDisplay = userCompanies.FirstOrDefault();
                if (companytoDisplay != null) lastLoggedInCompanyID = companytoDisplay.CompanyID;
            }

            // The company is switched before AccessManager records the user and login type.
            CompanyOptions.Instance.SwitchCompany(lastLoggedInCompanyID, false);

            AccessManager.IsActiveDirectory = isActiveDirectory;
            AccessManager.User = userDetails;

            // Only password logins remember the user ID in the client settings.
            if (!isActiveDirectory)
                ClientSettingsManager.Instance.LastLoggedInUserID = lastLoggedInUser;

            // Writes the chosen company back, so this user's next login on this machine starts
            // there.
            RemoteObjects.Invoke((IAdministration r) => r.CreateUpdateSetting(UMSSettings.Last_Accessed_Company.ToString(), lastLoggedInCompanyID.ToString(System.Globalization.CultureInfo.InvariantCulture), NORDABEXInit.MachineName, lastLoggedInUser));

            // Runs on the thread pool so a slow or failing log call cannot change the login
            // result; errors are only published.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    RemoteObjects.Invoke((IAdministration r) => r.LogUserActionByMachine(userIDNo, LogAction.Login, NORDABEXInit.MachineName)); //Log User Action
                }
                catch (System.Exception ex)
                {
                    Publisher.Publish(ex);
                }
            });

            // Checked only for non-directory logins, and after the session is set up, so
            // MustChangePassword returns with the user and company already in place.
            if (!isActiveDirectory)
            {
                if (LoginHelper.GetDaysLeftUntilPasswordReset((userIDNo)) == 0 || RemoteObjects.Invoke((IAdministration r) => r.CheckMustChangePassword(userIDNo)))
				{
					return LoginResultType.MustChangePassword;
				}
            }

            return LoginResultType.Success;
        }

        private int ValidateUser(string userID, string password)
        {
            return RemoteObjects.Invoke((IAdministration r) => r.ValidateUser(userID, password));
        }

        private User FetchUserInfo(int userIDNo)
        {
            return RemoteObjects.Invoke((IAdministration r) => r.FetchUserInfo(userIDNo));
        }
        #endregion
    }
}
