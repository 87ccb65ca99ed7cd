using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class SignInTests
    {
        // Signing in (and a supervisor's override, which checks the same way): a user the
        // administrator made inactive, or one with no user type, is turned away before the
        // companies the user may open are fetched.
        [Fact]
        public void InactiveOrUntypedUserIsTurnedAway()
        {
            var login = new LoginHelper();

            Assert.Equal(LoginResultType.UserIsInactive, login.VerifyUserStatus(null));
            Assert.Equal(LoginResultType.UserIsInactive, login.VerifyUserStatus(new User { IsActive = false, UserType = new UserType { UserTypeID = 2 } }));
            Assert.Equal(LoginResultType.UsersDisabledCompanyOperation, login.VerifyUserStatus(new User { IsActive = true, UserType = new UserType { UserTypeID = 0 } }));
        }
    }
}
