/*
 * Receives gateway settings and source tables together with a customer ID.
 */
using System.Data;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay
{
    public interface ICreditCardPaymentAddOn
    {
        void SetGateWayConfiguration(DataTable dtbSettings, DataTable dtbSource, int customerID);
    }
}
