/*
 * Exposes settable form mode, source data table and mandatory flag for gateway configuration.
 */
using System.Data;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay
{
	public interface IPaymentGatewayConfigurationClient
	{
		int FormMode { get; set; }

		DataTable DataSource { get; set; }

        bool IsMandatory { get; set; }
	}
}
