/*
 * Checks RateAdvancedTierOptionsViewModel.CanEdit for each form mode under rate-setup permissions
 * placed in the global AccessManager.Permissions table.
 */
using System.Data;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Rates;
using Xunit;
using FormMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode;

namespace Program.Tests.Rates
{
    public class RateAdvancedTierOptionsViewModelTests
    {
        // The tier multiplier and proration options of a rate being edited can be changed only
        // with full rights to rate setup; those of a new rate are always open.
        [Fact]
        public void EditingTheOptionsOfAnExistingRateNeedsFullRateSetupRights()
        {
            // Permissions are shared by the whole process. They are saved here and restored in
            // finally, so later tests see the original table even when an assertion fails.
            var saved = AccessManager.Permissions;
            try
            {
                AccessManager.Permissions = RateSetupRights(AccessPermission.Modify);
                Assert.False(Options(FormMode.Edit).CanEdit);
                Assert.True(Options(FormMode.Add).CanEdit);

                // Delete rights are enough to edit the existing rate's options, where Modify
                // rights were not.
                AccessManager.Permissions = RateSetupRights(AccessPermission.Delete);
                Assert.True(Options(FormMode.Edit).CanEdit);
            }
            finally
            {
                AccessManager.Permissions = saved;
            }
        }

        private static RateAdvancedTierOptionsViewModel Options(FormMode mode)
        {
            return new RateAdvancedTierOptionsViewModel(new RateTierMultiplier(), new ProrateOption(), mode);
        }

        /// <summary>
        /// One row granting the given permission on CMP_RATE_SETUP; no other activity has a row.
        /// </summary>
        private static DataTable RateSetupRights(AccessPermission permission)
        {
            var table = new DataTable("Permissions");
            table.Columns.Add("ActivityID", typeof(int));
            table.Columns.Add("PermissionID", typeof(int));
            table.Rows.Add((int)UMSActivity.CMP_RATE_SETUP, (int)permission);
            return table;
        }
    }
}
