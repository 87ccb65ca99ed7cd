using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;

namespace Nordabex.Ums.CreditReview.Wudb.Client
{
    /// <summary>
    /// The rest of the credit review client contract: the water utility database provider has no
    /// screens of its own, so each call goes straight to the credit review service.
    /// </summary>
    public partial class WudbClientProvider
    {
        /// <summary>
        /// Returns the settings saved for this provider; the company edit form hands them back to
        /// SaveSettings.
        /// </summary>
        public object ConfigureApplication(IWin32Window owner, int intCreditAppID, int? intCompanyID)
        {
            return WcfFactoryController.Invoke<ICreditReviewService, object>(wc => wc.ReadSettings(intCreditAppID, intCompanyID));
        }

        public void ReviewCreditStatus(IWin32Window owner, int intCustomerID)
        {
            WcfFactoryController.Invoke<ICreditReviewService, object>(wc => wc.ReviewCreditStatus(intCustomerID));
        }

        public void ReviewCreditStatus(IWin32Window owner, int intCompanyID, object inObj)
        {
            WcfFactoryController.Invoke<ICreditReviewService, object>(wc => wc.ReviewCreditStatus2(intCompanyID, inObj));
        }

        public void SaveSettings(int intCreditAppID, object inObj, int? intCompanyID)
        {
            WcfFactoryController.Invoke<ICreditReviewService>(wc => wc.SaveSettings(intCreditAppID, inObj, intCompanyID));
        }

        public object ProcessRequest(IWin32Window owner, int intCompanyID, object inObj)
        {
            return WcfFactoryController.Invoke<ICreditReviewService, object>(wc => wc.ProcessRequest(intCompanyID, inObj));
        }

        /// <summary>
        /// No customer details control: the customer and owner tabs add nothing when this returns null.
        /// </summary>
        public Control LoadCustomerCreditReviewDetails(int? intCompanyID, int intCustomerID)
        {
            return null;
        }
    }
}
