using System.Linq;
using NORDABEX.UMS.Client.Common.ViewModels.WaterConservation;
using NORDABEX.UMS.Client.ViewModels.Models;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// The conservation history grid filters its bill period as a date, its amounts as numbers and
    /// its descriptions as text.
    /// </summary>
    public class ConservationHistoryFilterTests
    {
        [Fact]
        public void HistoryFieldsCompareByTheirKind()
        {
            var viewModel = new ViewConservationHistoryViewModel();

            var fields = viewModel.ConservationHistory.AllFilterFields.ToDictionary(f => f.PropertyName, f => f.CompareType);

            Assert.Equal(FieldPropertyCompareType.DateTime, fields["BillPeriod"]);
            Assert.Equal(FieldPropertyCompareType.Decimal, fields["AllocationAmount"]);
            Assert.Equal(FieldPropertyCompareType.Decimal, fields["DemographicValue"]);
            Assert.Equal(FieldPropertyCompareType.String, fields["AllocationDetailDescription"]);
        }
    }
}
