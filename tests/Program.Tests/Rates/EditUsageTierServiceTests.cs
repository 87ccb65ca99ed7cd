using System;
using System.Data;
using NORDABEX.UMS.Client.Utils;
using Xunit;

namespace Program.Tests.Rates
{
    public class EditUsageTierServiceTests
    {
        // EditUsageTierService refuses a tier whose number a tier of the rate already has on the
        // same effective date; when a tier is edited (mode 2) its own row does not count.
        [Fact]
        public void TierNumberIsUniquePerEffectiveDateExceptForTheEditedTierItself()
        {
            var date = new DateTime(2026, 7, 1);
            var rateTiers = Tiers();
            rateTiers.Rows.Add(11, 2, date);
            rateTiers.Rows.Add(12, 3, date.AddMonths(1));

            Assert.False(IsUnique(1, 0, 2, date, rateTiers));
            Assert.True(IsUnique(1, 0, 3, date, rateTiers));
            Assert.True(IsUnique(1, 0, 2, date.AddMonths(1), rateTiers));
            Assert.True(IsUnique(2, 11, 2, date, rateTiers));
            Assert.False(IsUnique(2, 12, 2, date, rateTiers));
        }

        private static bool IsUnique(int mode, int rateDetailId, int tierNo, DateTime date, DataTable rateTiers)
        {
            var tier = Tiers();
            tier.Rows.Add(rateDetailId, tierNo, date);
            return NORDABEX.UMS.Client.Common.Utilities.IsUniqueTier(mode, Enumerations.RDType.ServiceDependent, tier, rateTiers);
        }

        private static DataTable Tiers()
        {
            var table = new DataTable("tblRateTier");
            table.Columns.Add("RateDetailID", typeof(int));
            table.Columns.Add("TierNo", typeof(int));
            table.Columns.Add("EffectiveDate", typeof(DateTime));
            return table;
        }
    }
}
