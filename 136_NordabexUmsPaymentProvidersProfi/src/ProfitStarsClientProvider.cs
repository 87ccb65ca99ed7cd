/*
 * Exports a payment gateway provider that supports e-checks only. Several members throw
 * NotImplementedException, and the rest return fixed values or pass the work to
 * ProfitStarsClientUtils. Capability checks compare against one static e-check flag. Report
 * retrieval is passed to ProfitStarsClientUtils.GetReportData, which makes the SOAP call.
 */
using NORDABEX.Shared.Models;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client
{
    [ExternalInterfaceProviderExport(typeof(IPaymentGatewayClientProvider), ProfitStarsClientUtils.VendorName)]
    public class ProfitStarsClientProvider : IEcheckGatewayClientProvider, IPaymentGatewayClientProvider
    {
        public RelayGatewayResponse Response
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public string ProviderName
        {
            get
            {
                return ProfitStarsClientUtils.VendorName;
            }
        }

        public ProfitStarsClientProvider()
        {
        }

        /// <summary>
        /// The parameter is ignored and no state is stored, so success is always reported and call
        /// order with other members does not matter.
        /// </summary>
        public bool Initialize(PaymentGatewayParameter parameter)
        {
            return true;
        }

        /// <summary>
        /// The vendor argument is ignored, so every vendor gets the same e-check capability.
        /// </summary>
        public GatewayProviderCapabilities GetProviderCapabilities(GatewayVendor vendor)
        {
            return ProfitStarsCapabilities;
        }

        public bool HasCapabilities(GatewayProviderCapabilities requested)
        {
            // The requested capabilities are checked against the fixed e-check flag rather than
            // anything set through Initialize.
            return PaymentGatewayHelper.HasCapabilities(ProfitStarsCapabilities, requested);
        }

        public HostedPaymentFormParameter CreateECheckFormParameter(PaymentGatewayParameter parameter)
        {
            throw new NotImplementedException();
        }

        public HostedPaymentFormParameter CreateHostedFormParameter(PaymentGatewayParameter parameter)
        {
            // This forwards to CreateECheckFormParameter, so it throws NotImplementedException as
            // well.
            return this.CreateECheckFormParameter(parameter);
        }

        public PaymentRegistrationDto RegisterRelayPayment(PaymentInfoDto payment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Credentials, location and date range all come from parameters and are parsed inside the
        /// utility method.
        /// </summary>
        public IEnumerable<NORDABEXPayAuthorization> GetReportData(GatewayReportParameters parameters)
        {
            return ProfitStarsClientUtils.GetReportData(parameters);
        }

        //NOTE: We need this since we always retrieve Echecks
        private static GatewayProviderCapabilities ProfitStarsCapabilities = GatewayProviderCapabilities.ECheck;

    }
}
