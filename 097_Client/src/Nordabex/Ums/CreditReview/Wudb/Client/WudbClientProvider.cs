/*
 * Registers a credit-review client provider under the name held in WudbClientUtils. It answers
 * capability requests by calling the credit-review service through WcfFactoryController.
 */
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;

namespace Nordabex.Ums.CreditReview.Wudb.Client
{
    [ExternalInterfaceProviderExport(typeof(ICreditReviewClientProvider), WudbClientUtils.ProviderName)]
    public partial class WudbClientProvider : ICreditReviewClientProvider
    {
        public CreditReviewProviderCapabilities GetProviderCapabilities()
        {
            // The provider value is fixed to WaterUtilityDatabase, so the result reflects the
            // service's answer for that provider alone.
            return WcfFactoryController.Invoke<ICreditReviewService, CreditReviewProviderCapabilities>(
                c => c.GetProviderCapabilities(CreditReviewProvider.WaterUtilityDatabase));
        }
    }
}
