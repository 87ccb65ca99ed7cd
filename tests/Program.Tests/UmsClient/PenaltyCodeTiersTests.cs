using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Delinquency;
using NORDABEX.UMS.Shared.Models.Delinquency;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class PenaltyCodeTiersTests
    {
        // Setting up a penalty, interest and shutoff code's tiers: a code with no tier is refused
        // with the tier check's own text; a new tier is numbered after
        // the active ones; deleting one moves the later tiers down, drops a tier never saved and
        // keeps a saved one inactive (numbered 0) so the delete reaches the server.
        [Fact]
        public void DeletingATierRenumbersTheRestAndKeepsASavedOneInactive()
        {
            var vm = new EditPenaltyInterestShutoffCodeCalculationViewModel { SLIPCodeID = 4, IsDataAnnotationValidationEnabled = true };
            ICommand add = vm.AddDelqTierCommand, delete = vm.DeleteDelqTierCommand;
            Assert.Equal("SLIP tiers invalid", vm["SlipTier"]);

            add.Execute(null);
            add.Execute(null);
            add.Execute(null);
            Assert.Equal(new[] { 1, 2, 3 }, vm.SlipTier.Select(t => t.SLIPTierNo));
            var saved = vm.SlipTier[1];
            saved.SLIPTierID = 90;

            vm.SelectedSlipTier = saved;
            delete.Execute(null);
            Assert.Equal(new[] { 1, 0, 2 }, vm.SlipTier.Select(t => t.SLIPTierNo));
            Assert.False(saved.IsActive);

            vm.SelectedSlipTier = vm.SlipTier[2];
            delete.Execute(null);
            Assert.Equal(new[] { 1, 0 }, vm.SlipTier.Select(t => t.SLIPTierNo));
            Assert.Same(vm.SlipTier[0], vm.SelectedSlipTier);
            add.Execute(null);
            Assert.Equal(2, vm.SlipTier.Last().SLIPTierNo);
        }

        // A code opened for editing gets its tiers back from the server, a deleted one inactive
        // with number 0: it stays inactive, so it is still valid and saved back as deleted.
        [Fact]
        public void ALoadedInactiveTierStaysInactive()
        {
            var tiers = new SLIPTierViewModelCollection(new[]
            {
                new SLIPTier { SLIPTierID = 5, SLIPTierNo = 1, SLIPPercent = 2m, IsActive = true },
                new SLIPTier { SLIPTierID = 6, SLIPTierNo = 0, SLIPPercent = 2m, IsActive = false }
            });

            Assert.Equal(new[] { true, false }, tiers.ToListModel().Select(t => t.IsActive));
            Assert.True(tiers[1].IsValid);
        }
    }
}
