/*
 * Builds the ProviderConfiguration that a dashboard provider needs from a gateway's editable
 * settings. It adds the user name of the selected company's first relay client credential as the
 * group.
 */
using System;
using System.Linq;
using Nordabex.Providers.Payments.Core;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities
{
	public static class ProviderConfigurationUtils
	{
		public static ProviderConfiguration CreateProviderConfiguration(this Gateway gateway)
		{
			var gatewaySetting = gateway?.EditGatewaySettings;
			var relayCredentials = ActiveCompanyViewModel.Instance?.SelectedCompany?.RelayClientCredentials?.FirstOrDefault();

			// A null gateway also ends here, since gatewaySetting is then null; both checks throw
			// ArgumentNullException naming the missing value.
			if (gatewaySetting == null)
				throw new ArgumentNullException(nameof(gatewaySetting));

			if (relayCredentials == null)
				throw new ArgumentNullException(nameof(relayCredentials));

			return new ProviderConfiguration()
			{
				AccountID = gatewaySetting.AccountID,
				FormID = gatewaySetting.FormID,
				GatewayID = gateway.GatewayID,
				Host = gatewaySetting.HostAddress,
				IsTestMode = gatewaySetting.TestMode,
				StoreFormID = gatewaySetting.StoreFormID,
				LocationID = gatewaySetting.LocationID,
				TestAccountID = gatewaySetting.TestAccountID,
				PublicClientKey = gatewaySetting.PublicClientKey,
				MerchantID = gatewaySetting.MerchantID,
				Login = gatewaySetting.UserName,
				Pin = SharedUtilities.Decrypt(gatewaySetting, gatewaySetting.Password),
				Group = relayCredentials.UserName
			};
		}
	}
}
