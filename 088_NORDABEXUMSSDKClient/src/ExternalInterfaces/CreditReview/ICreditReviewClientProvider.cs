/*
 * Declares the client contract for a credit review provider, whose methods take a parent window,
 * credit application, company and customer IDs: configuring and saving settings, reviewing credit
 * status, processing requests, supplying a details control and reporting capabilities.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using System.Windows.Forms;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview
{
    public interface ICreditReviewClientProvider : IExternalInterfaceProvider
	{
		object ConfigureApplication(IWin32Window owner, int intCreditAppID, int? intCompanyID);

		void ReviewCreditStatus(IWin32Window owner, int intCustomerID);

        void ReviewCreditStatus(IWin32Window owner, int intCompanyID, object inObj);

        void SaveSettings(int intCreditAppID, object inObj, int? intCompanyID);

		object ProcessRequest(IWin32Window owner, int intCompanyID, object inObj);

		Control LoadCustomerCreditReviewDetails(int? intCompanyID, int intCustomerID);

		CreditReviewProviderCapabilities GetProviderCapabilities();
    }
}
