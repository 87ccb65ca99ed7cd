/*
 * Checks passwords against the directory context of the signed-in Windows user through
 * System.DirectoryServices.AccountManagement. IsValidPassword by identity validates directly only
 * for a user principal name with a non-empty password. Otherwise, or when that check fails, it
 * falls back to PromptForPassword, which gets credentials from ActiveDirectorySecurity and
 * validates those instead. The username returned there is kept in the static DomainUsername, which
 * RetrieveUserPrincipalName reads later, so that method only finds a user after a prompt has run.
 */
namespace NORDABEX.UMS.SDK.Common.ActiveDirectory
{
    using System.DirectoryServices.AccountManagement;
    using System.Security;
    using Nordabex.PInvoke.Net.Security;
    using NLog;

    /// <summary>
    /// Active Directory Helper
    /// </summary>
    public static class ActiveDirectoryUtils
    {
        /// <summary>
        /// UserPrincipal.Current is read again on every access and is not cached here.
        /// </summary>
        public static UserPrincipal CurrentUserPrincipal => UserPrincipal.Current;

        /// <summary>
        /// Null when there is no current principal; FindUserByIdentity checks for this before
        /// searching.
        /// </summary>
        public static PrincipalContext CurrentPrincipalContext => CurrentUserPrincipal?.Context;


        public static UserPrincipal FindUserByIdentity(IdentityType identityType, string identityValue)
        {
            var context = CurrentPrincipalContext;
            return context != null ? UserPrincipal.FindByIdentity(context, identityType, identityValue) : null;
        }

        /// <summary>
        /// Example: UserPrincipalName "a@b" with password "x" is validated directly; if that fails,
        /// the prompt runs with SamAccountName. Any other identity type, or an empty password, goes
        /// straight to the prompt with the type passed in.
        /// </summary>
        public static bool IsValidPassword(IdentityType identityType, string identityValue, string password)
        {
            if (!string.IsNullOrEmpty(password) && IdentityType.UserPrincipalName == identityType)
            {
                if (IsValidPassword(FindUserByIdentity(identityType, identityValue), password))
                {
                    return true;
                }

                // The username returned by the prompt is looked up as a SAM account name instead
                // of a user principal name.
                identityType = IdentityType.SamAccountName;
            }

            return PromptForPassword(identityType, identityValue);
        }

        public static bool IsValidCurrentUserPrincipalPassword(string password)
        {
            return IsValidPassword(CurrentUserPrincipal, password);
        }

        public static bool IsValidPassword(UserPrincipal userPrincipal, string password)
        {
            // Validates the principal's UserPrincipalName, not the identity value the caller
            // searched with, against the current user's context.
            return userPrincipal != null && CurrentPrincipalContext.ValidateCredentials(userPrincipal.UserPrincipalName, password);
        }

        public static bool PromptForPassword(IdentityType identityType, string username)
        {
            var returnedUsername = string.Empty;
            var returnedPassword = string.Empty;

            if (!ActiveDirectorySecurity.GetCredentialsVistaAndUp(username, out returnedUsername, out returnedPassword))
            {
                return false;
            }

            // Stored before validation, so it is set even when the returned password turns out to
            // be wrong.
            DomainUsername = returnedUsername;
            return IsValidPassword(FindUserByIdentity(identityType, returnedUsername), returnedPassword);;
        }

        /// <summary>
        /// Static and shared by all callers; the most recent prompt overwrites it.
        /// </summary>
        public static string DomainUsername = string.Empty;

        public static string RetrieveUserPrincipalName()
        {
            var userPrincipalName = string.Empty;
            var foundUser = UserPrincipal.FindByIdentity(CurrentPrincipalContext, IdentityType.SamAccountName, DomainUsername);

            if (foundUser != null)
            {
                userPrincipalName = foundUser.UserPrincipalName;
            }
            else
            {
                // The empty string set above is returned in this case.
                _logger.Debug($"Domain user was not found with the passed username:{DomainUsername}");
            }
        
            return userPrincipalName;
        }

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    }
}
