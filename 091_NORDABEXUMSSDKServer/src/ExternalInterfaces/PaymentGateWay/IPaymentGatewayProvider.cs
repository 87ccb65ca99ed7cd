using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Models.Payments.Wallet;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay
{
	public interface IPaymentGatewayProvider
	{
		/// <summary>
		/// Configure provider using a <see cref="DataTable"/> containing settings.
		/// </summary>
		/// <param name="dtbSettings"></param>
		/// <param name="blnTestMode"></param>
		void SetConfiguration(DataTable dtbSettings, bool blnTestMode);
		/// <summary>
		/// Configure provider using a string containing XML settings.
		/// </summary>
		/// <param name="xmlSettings"></param>
		/// <param name="blnTestMode"></param>
		void SetConfiguration(string xmlSettings, bool blnTestMode);
		bool RefundTransaction(Authorization a, Gateway g);

		/// <summary>
		/// Asynchronous, unlike every other gateway call.
		/// </summary>
		Task<ProcessWalletPaymentResult> ProcessWalletPayment(PaymentInfo info);
		IList<GatewayTransaction> GetGatewayTransactions(GatewayReportParameter parameter);
	}
}
