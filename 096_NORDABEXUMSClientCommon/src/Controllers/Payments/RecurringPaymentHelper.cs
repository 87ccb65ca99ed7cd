/*
 * Looks up a customer's credit-card gateway association through the administration WCF service;
 * non-positive IDs return null without any service call.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Controllers.Payments
{
    public static class RecurringPaymentHelper
    {
        public static Gateway FetchCustomerCreditCardGateway(int CustomerID)
        {
            if (CustomerID <= 0)
                return null;
            else
                return (Gateway)WcfFactoryController.Invoke((IAdministration admin) => admin.FetchCustomerGatewayAssociation(CustomerID, NORDABEX.UMS.Shared.Models.GatewayType.CreditCard));
        }
    }
}
