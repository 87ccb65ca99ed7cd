using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class MappingsTests
    {
        [Fact]
        public void CreateGivesMapsThatCarryAModelThroughItsViewModelAndBack()
        {
            // The client start runs Create once; the static Mapper serves every FromModel/ToModel.
            Mappings.Create();

            var model = new BackflowTestResult
            {
                BackflowTestingResultID = 12,
                OpenPSI = 4.5m,
                ClosePSI = 1.25m,
                BackflowTested = new InventoryItemBackflow()
            };

            var viewModel = BackflowTestResultVM.FromModel(model);
            Assert.Equal(12, viewModel.BackflowTestingResultID);
            Assert.Equal(4.5m, viewModel.OpenPSI);
            Assert.NotNull(viewModel.BackflowTested);
            Assert.False(viewModel.HasChanges);

            viewModel.ClosePSI = 2m;
            var back = viewModel.ToModel();
            Assert.Equal(12, back.BackflowTestingResultID);
            Assert.Equal(2m, back.ClosePSI);
            Assert.NotNull(back.BackflowTested);
        }
    }
}
