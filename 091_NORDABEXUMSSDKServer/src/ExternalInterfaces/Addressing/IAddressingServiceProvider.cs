/*
 * Contract for address certification providers, building on the shared external-interface provider
 * contract. It reports capabilities for a named provider, certifies a single address, and starts a
 * batch correction from limit options, which returns a Guid.
 */
using System;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Addressing
{
	/// <summary>
	/// Provides methods to handle address certification providers.
	/// </summary>
	public interface IAddressingServiceProvider : IExternalInterfaceProvider
	{
		AddressingProviderCapabilities GetProviderCapabilities(AddressingProvider provider);
		CertifyAddressResult CertifySingleAddress(NORDABEX.UMS.Shared.Models.Address address);
		Guid ProcessBatchCorrection(AddressCorrectionLimitOption limits);
	}
}
