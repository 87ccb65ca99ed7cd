/*
 * Drives a minimal wizard whose test pages allow every action but gate Next on a flag. It checks
 * that MoveNext waits for the active page's validation, that moving links pages through
 * PreviousViewModel, that Next on the last page and Back on the first do nothing, and that the
 * Finish and Cancel commands raise RequestFormClose with Cancel false and true.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class WizardNavigationTests
    {
        /// <summary>
        /// Adds nothing, giving the tests a wizard type to construct.
        /// </summary>
        private sealed class Wizard : WizardFormViewModel { }

        private sealed class Page : WizardPageViewModel
        {
            public bool AllowNext = true;
            protected override bool GetCanMoveBackCore() => true;
            protected override bool GetCanMoveNextCore() => true;
            protected override bool GetCanFinishCore() => true;
            protected override bool GetCanCancelCore() => true;
            protected override void OnActivated(MoveDirection direction) { }
            protected override void OnDeactivated(MoveDirection direction) { }
            /// <summary>
            /// Only this override varies, so any failed move comes from validation, not from the
            /// CanMove checks.
            /// </summary>
            protected override bool ValidateMoveNextCore() => AllowNext;
            protected override bool ValidateMoveBackCore() => true;
        }

        [Fact]
        public void NextWaitsForThePageToValidateAndBackReturnsToThePageBefore()
        {
            var wizard = new Wizard();
            var first = new Page { AllowNext = false };
            var second = new Page();
            wizard.PageModels.Add(first);
            wizard.PageModels.Add(second);

            // The first page added becomes the active one.
            Assert.Same(first, wizard.ActivePageModel);
            Assert.True(wizard.IsFirstPageActive);

            // AllowNext is false, so validation refuses and the first page stays active.
            wizard.MoveNext();
            Assert.Same(first, wizard.ActivePageModel);

            first.AllowNext = true;
            wizard.MoveNext();
            Assert.Same(second, wizard.ActivePageModel);
            Assert.True(wizard.IsLastPageActive);
            // Moving forward records the page left behind, which MoveBack below follows.
            Assert.Same(first, second.PreviousViewModel);

            // Next on the last page and Back on the first leave the page shown.
            wizard.MoveNext();
            Assert.Same(second, wizard.ActivePageModel);
            Assert.True(second.IsVisible);

            wizard.MoveBack();
            Assert.Same(first, wizard.ActivePageModel);
            // A second Back on the first page has nowhere to go and leaves it active.
            wizard.MoveBack();
            Assert.Same(first, wizard.ActivePageModel);
        }

        // The wizard form closes with OK for an uncancelled close request and with Cancel
        // otherwise.
        [Fact]
        public void FinishAsksToCloseUncancelledAndCancelAsksToCloseCancelled()
        {
            var wizard = new Wizard();
            var page = new Page();
            wizard.PageModels.Add(page);
            // Starts as null so the assertions fail if RequestFormClose is never raised, since a
            // null bool? passes neither Assert.False nor Assert.True.
            bool? cancelled = null;
            wizard.RequestFormClose += (s, e) => cancelled = e.Cancel;

            page.FinishCommand.Execute(null);
            Assert.False(cancelled);

            page.CancelCommand.Execute(null);
            Assert.True(cancelled);
        }
    }
}
