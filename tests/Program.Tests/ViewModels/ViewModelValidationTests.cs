/*
 * Checks the data-annotation validation and change tracking that view models share, using CCMVM
 * and its Description property; each test disposes the view model when done.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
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
                // Turning annotation checks off after an invalid value is set must hide the error
                // both in the indexer and in IsValid.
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
                // Values set while the deferral is open count as loaded, not as edits; only the
                // set made after it is disposed marks the view model changed.
                using (vm.DeferUpdate())
                {
                    vm.Description = "Loaded";
                }
                Assert.False(vm.HasChanges);

                vm.Description = "Edited";
                Assert.True(vm.HasChanges);
            }
        }
    }
}
