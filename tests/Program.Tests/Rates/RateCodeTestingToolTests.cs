/*
 * Checks the rate code testing tool for a multi-fixed-item rate, which MultiFixedItemRate builds
 * with a single fixed-item detail dated 1 Jan 2020. The first test sets start dates on the view
 * model directly and reads StartDateIsValidForEffective. The second runs the controller's
 * Initialize while ModuleRule.Server answers two named calls, then checks which fixed items the
 * view model was given.
 */
using System;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Shared.Models;
using Program.Tests.Modules;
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
            // The view model gets fixed item 7, the one the rate's detail names; 1 Feb 2020 lies
            // after that detail's 1 Jan 2020 effective date, so the start is valid.
            var vm = new RateCodeTestingToolViewModel(MultiFixedItemRate())
            {
                RateMultiFixedItems = new ObservableCollection<MFItem> { new MFItem { MFItemID = 7 } },
                StartDate = new DateTime(2020, 2, 1)
            };

            Assert.True(vm.StartDateIsValidForEffective);

            // 1 Dec 2019 falls before 1 Jan 2020, so the same check must now fail.
            vm.StartDate = new DateTime(2019, 12, 1);
            Assert.False(vm.StartDateIsValidForEffective);
        }

        // The testing tool opened from a multi-fixed-item rate lists the rate's fixed items and
        // starts with one fixed-item row to fill in.
        [Fact]
        public void TestingAMultiFixedItemRateStartsWithAFixedItemRow()
        {
            var rate = MultiFixedItemRate();
            var vm = new RateCodeTestingToolViewModel(rate);
            // Each pair names a server call and the collection it returns while this block is
            // open; the service offers items 7 and 8.
            using (new ModuleRule.Server(
                ("ListMeterSizes", new ModelCollection<MeterSize> { new MeterSize { MeterSizeID = 1, Description = "5/8\"" } }),
                ("ListMFItemsForService", new ModelCollection<MFItem> { new MFItem { MFItemID = 7 }, new MFItem { MFItemID = 8 } })))
            {
                // The controller is made inside the block so that the calls Initialize makes are
                // answered by the server above.
                var controller = new RateCodeTestingToolController(new ModuleRule.View(), new ModuleRule.Messages(), new UmsErrorService(),
                    new RateCodeTestingToolBaseData { Model = rate }, vm);

                Assert.True(controller.Initialize());
            }

            // Of the service's items 7 and 8, only 7, the one the rate's detail names, is kept for
            // the rate, and the tool starts with one row for it.
            Assert.Equal(7, Assert.Single(vm.RateMultiFixedItems).MFItemID);
            Assert.Equal(7, Assert.Single(vm.MultiFixedItems).Item.MFItemID);
        }

        private static Rate MultiFixedItemRate()
        {
            // The rate has one detail, with RDTypeID 3, fixed item 7 and effective date 1 Jan
            // 2020; both tests depend on that item number and that date.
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
