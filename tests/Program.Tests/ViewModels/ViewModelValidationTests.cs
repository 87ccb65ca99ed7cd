/*
 * Checks the validation and change tracking shared by the admin view models: a required-style
 * Description rule on CCMVM, switching data-annotation validation off, DeferUpdate keeping loads
 * out of HasChanges, and the uniqueness validators for user IDs and role names, which compare a
 * typed value against a server list served by ModuleRule.Server.
 */
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class ViewModelValidationTests
    {
        [Fact]
        public void EmptyDescriptionIsRejectedAndAFilledOneAccepted()
        {
            using (var vm = new CCMVM())
            {
                // An empty string is the failing case, and the error must show through
                // HasPropertyError, the string indexer and IsValid alike.
                vm.Description = "";

                Assert.True(vm.HasPropertyError("Description"));
                Assert.Contains("cannot be greater than 256 characters", vm["Description"]);
                Assert.False(vm.IsValid);

                vm.Description = "Residential";

                Assert.False(vm.HasPropertyError("Description"));
            }
        }

        [Fact]
        public void DisabledValidationReportsNoErrors()
        {
            using (var vm = new CCMVM())
            {
                vm.Description = "";
                // Validation is switched off after the bad value is set, so the indexer returning
                // empty and IsValid returning true show the flag is consulted on every read.
                vm.IsDataAnnotationValidationEnabled = false;

                Assert.Equal(string.Empty, vm["Description"]);
                Assert.True(vm.IsValid);
            }
        }

        [Fact]
        public void ChangesInsideDeferUpdateLeaveTheViewModelUnchanged()
        {
            using (var vm = new CCMVM())
            {
                // Assignments made while the DeferUpdate scope is open count as loading, so
                // HasChanges stays false after it is disposed; only the later assignment marks the
                // view model changed.
                using (vm.DeferUpdate())
                {
                    vm.Description = "Loaded";
                }
                Assert.False(vm.HasChanges);

                vm.Description = "Edited";
                Assert.True(vm.HasChanges);
            }
        }

        [Fact]
        public void AnotherUsersIdTypedOverAnEditedUsersIdIsRejected()
        {
            var users = new ModelCollection<User> { new User { UserID = "jdoe" }, new User { UserID = "jsmith" } };
            // ListAllUsers is answered with these two users for the lifetime of the using block,
            // which is where the validator gets its list.
            using (new ModuleRule.Server(("ListAllUsers", users)))
            using (var vm = new UserViewModel(new User { UserID = "jdoe" }))
            {
                var validator = UMSUniqueUserIDValidator.Create();

                // The typed value is checked before the view model's UserID takes it.
                Assert.False(validator.IsValid(vm, "JSmith"));
                // "jdoe" is the edited user's own ID, so matching it is not a clash; "JSmith"
                // clashes with "jsmith", so the comparison ignores case.
                Assert.True(validator.IsValid(vm, "jdoe"));
            }
        }

        [Fact]
        public void AnotherRolesNameTypedOverAnEditedRoleNameIsRejected()
        {
            var roles = new ModelCollection<Role> { new Role { RoleName = "Clerk" }, new Role { RoleName = "Admin" } };
            using (new ModuleRule.Server(("ListRoles", roles)))
            using (var vm = new RoleViewModel(new Role { RoleName = "Clerk" }))
            {
                var validator = UniqueRoleNameValidator.Create();

                // "admin" is rejected against "Admin", showing case is ignored, while the edited
                // role's own name "Clerk" passes.
                Assert.False(validator.IsValid(vm, "admin"));
                Assert.True(validator.IsValid(vm, "Clerk"));
            }
        }
    }
}
