using System;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.Rates
{
    public class RateCodeTestingToolTests
    {
        // A multi-fixed-item rate whose only detail is a fixed item sets its earliest service
        // start from that item's effective date.
        [Fact]
        public void StartDateOfAMultiFixedItemRateWithNoUsageDetailIsCheckedAgainstItsItemDate()
        {
            var vm = new RateCodeTestingToolViewModel(MultiFixedItemRate())
            {
                RateMultiFixedItems = new ObservableCollection<MFItem> { new MFItem { MFItemID = 7 } },
                StartDate = new DateTime(2020, 2, 1)
            };

            Assert.True(vm.StartDateIsValidForEffective);

            vm.StartDate = new DateTime(2019, 12, 1);
            Assert.False(vm.StartDateIsValidForEffective);
        }

        private static Rate MultiFixedItemRate()
        {
            return new Rate
            {
                RateType = new RateType { RateTypeID = RateType.Codes.MFI },
                Service = new Service { ServiceID = 2 },
                RateDetails = new ModelCollection<RateDetail>
                {
                    new RateDetail { RDTypeID = 3, MFItemID = 7, EffectiveDate = new DateTime(2020, 1, 1) }
                }
            };
        }
    }
}
