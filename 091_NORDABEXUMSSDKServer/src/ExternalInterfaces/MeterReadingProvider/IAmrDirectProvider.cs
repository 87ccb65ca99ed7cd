using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.MeterReadingProvider
{
	/// <summary>
	/// Provides methods to handle AmrDirect providers.  All AmrDirect providers are required to implement this providerService.
	/// </summary>
	public interface IAmrDirectProvider
	{
		/// <summary>
		/// Readings are requested for each company, and requests are sent in one batch.
		/// </summary>
		IEnumerable<AmrDirectResponse> GetReadings(int companyID, IEnumerable<AmrDirectRequest> requests);
		/// <summary>
		/// rowVersion is passed so a concurrent change to the configuration can be detected when
		/// saving.
		/// </summary>
		void SaveConfig(int companyID, string configuration, int userAltered, byte[] rowVersion);
		AmrDirectConfiguration ReadConfig(int companyID);
	}
}
