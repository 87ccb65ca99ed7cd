/*
 * Checks the private AdjustServiceDependentTiers of EditServiceDependentTier, which is reached by
 * reflection on a form made without its constructor. Two new tiers on one effective date, 0-100
 * and 120-500, are passed in, and the second must come back starting at 100.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Forms.Rates;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using Xunit;

namespace Program.Tests.Rates
{
    public class ServiceDependentTierRangeTests
    {
        // Charge-calculation tier (EditServiceDependentTier), OK on a new tier: tiers of one
        // effective date are chained, so a tier whose From lies above the previous tier's To starts
        // at that To and keeps its own To (0-100 and 120-500 become 0-100 and 100-500).
        [Fact]
        public void LaterTierStartsWhereThePreviousTierEnds()
        {
            // GetUninitializedObject skips the constructor, so no controls exist and only the
            // fields set afterwards have values.
            var form = (EditServiceDependentTier)FormatterServices.GetUninitializedObject(typeof(EditServiceDependentTier));
            // intFormMode is a private field of NordabexBaseForm, so it has to be looked up on
            // that type rather than on the derived form.
            typeof(NordabexBaseForm).GetField("intFormMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, NordabexBaseForm.FormModes.NEW);
            var date = new DateTime(2026, 7, 1);
            var tiers = new DataTable("ServiceDependentTier");
            tiers.Columns.Add("EffectiveFrom", typeof(DateTime));
            tiers.Columns.Add("ServiceChargeFrom", typeof(decimal));
            tiers.Columns.Add("ServiceChargeto", typeof(decimal));
            tiers.Columns.Add("ServiceDependentRateTierID", typeof(int));
            tiers.Columns.Add("Mode", typeof(int));
            tiers.Rows.Add(date, 0m, 100m, 0, NordabexBaseForm.FormModes.NEW);
            tiers.Rows.Add(date, 120m, 500m, 0, NordabexBaseForm.FormModes.NEW);

            // Reading the table back from args[0] picks up a replacement table if the parameter is
            // passed by reference, and the same table if it is not.
            var args = new object[] { tiers };
            var adjusted = (bool)typeof(EditServiceDependentTier).GetMethod("AdjustServiceDependentTiers", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
            var result = (DataTable)args[0];

            Assert.True(adjusted);
            Assert.Equal(new object[] { 0m, 100m }, new[] { result.Rows[0]["ServiceChargeFrom"], result.Rows[0]["ServiceChargeto"] });
            // 120 lies above the first tier's To of 100, so the second tier starts at 100 and
            // keeps its own To of 500.
            Assert.Equal(new object[] { 100m, 500m }, new[] { result.Rows[1]["ServiceChargeFrom"], result.Rows[1]["ServiceChargeto"] });
        }
    }
}
