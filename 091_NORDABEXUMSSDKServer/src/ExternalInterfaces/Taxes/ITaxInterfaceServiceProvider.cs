using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Taxes
{
	/// <summary>
	/// Tax interface post and calculate benefit.
	/// </summary>
	/// <remarks>
	/// These "features" will be available to customers who have not purchased an add on product for a third party external tax interface.
	/// If we ship a tax extension, it will be a set of 4 extensions, 1 supporting each of these actions.
	/// </remarks>
	public interface ITaxInterfaceServiceProvider
	{

		//capabilities
		bool CanGeoCode(int companyID);

		//single
		ModelCollection<Address> GeoCodeAddress(
			ExternalTaxProvider provider, 
			int companyID, 
			Address adrs);



		//batches of requests
		System.Guid ProcessBatch(ExternalTaxProvider provider,
		                         int companyID,
		                         string limitsXml,
		                         string optionsXml,
		                         User user);

		System.Guid PersistGeocodes(
			ExternalTaxProvider provider, 
			int companyID, 
			ModelCollection<GeoCodedAddressWrapper> addresses, 
			User user);


		/// <summary>
		/// The online tax calls run against the caller's data store, so they take part in the
		/// caller's unit of work.
		/// </summary>
		void CalculateTaxesOnline(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store);

		/// <summary>
		/// Posts taxes for a whole session, while the next method posts them for a single
		/// transaction master.
		/// </summary>
		void PostTaxesOnlineForSession(ExternalTaxProvider p, int companyID, long sessionID, int userIDNo, IDataStore store);

		void PostTaxesOnlineForTranMaster(ExternalTaxProvider p, int companyID, long masterID, int userIDNo, IDataStore store);

		void CalculateTaxesOnAdjustmentOnline(ExternalTaxProvider p, int companyID, long tranMasterID, int userIDNo, IDataStore store);
	}
}
