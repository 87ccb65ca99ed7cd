/*
 * Declares the WCF contract for geocoding addresses and for external tax calculation, with enums
 * for the kind of address owner and for tax status. CanGeoCode reports whether a company can
 * geocode, and GeoCodeAddress geocodes a single address. Provider configuration is read per
 * company either by name or as the active one, and is saved with the acting user. ProcessBatch
 * takes its limits and options as XML strings and returns a Guid, and PersistGeocodes also returns
 * a Guid.
 */
using System;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using System.Runtime.Serialization;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes
{
	[DataContract, Serializable]
	public enum GeoCodeAddressEntity
	{
		[EnumMember]
		Company = 1,

		/// <summary>
		/// Owner shares Customer's value 2, so a 2 can read back as either name.
		/// </summary>
		[EnumMember]
		Customer = 2,

		[EnumMember]
		Location = 3,
		// The owner tab geocodes its owner's (a customer's) addresses (umsclient).
		Owner = Customer
	}

	/// <summary>
	/// Members start at 1, so an unset field holds 0, which names no status.
	/// </summary>
	[DataContract, Serializable]
	public enum ExternalTaxStatus
	{
		[EnumMember]
		Pending = 1,

		[EnumMember]
		Calculated = 2,

		[EnumMember]
		Posted = 3
	}

	///<summary>
	///  WCF Contract for external tax calculation and geocoding.
	///</summary>
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("externaltax")]
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
	[ServiceKnownType(typeof(ModelCollection<GeoCodedAddressWrapper>))]
	[ServiceKnownType(typeof(GeoCodedAddressWrapper))]
	[ServiceKnownType(typeof(ModelCollection<TaxCalculationWrapper>))]
	[ServiceKnownType(typeof(TaxCalculationWrapper))]
	public interface ITaxCalculationService : IProcessBase
	{
        #region Geocoding

        [OperationContract]
		bool CanGeoCode(Int32 companyID);

		/// <summary>
		/// Returns a collection for one input address, so the result can hold zero or several
		/// entries.
		/// </summary>
		[OperationContract]
		ModelCollection<Address> GeoCodeAddress(Int32 companyID, Address adrs);

		#endregion

        #region External Tax Providers

        [OperationContract]
		ExternalTaxProvider GetActiveExternalTaxProviderConfiguration(Int32 companyID);

		[OperationContract]
		ExternalTaxProvider GetExternalTaxProviderConfiguration(Int32 companyID, String providerName);

		[OperationContract]
		void SaveExternalTaxProviderConfiguration(ExternalTaxProvider provider, Shared.Models.User user);

		#endregion External Tax Providers

		#region Process Batches

		[OperationContract]
		Guid ProcessBatch(Int32 companyID, String limitsXml, String optionsXml, Shared.Models.User user);

		#endregion Process Batches

		#region State Maintenance

		[OperationContract]
		Guid PersistGeocodes(Int32 companyID, ModelCollection<GeoCodedAddressWrapper> addresses, Shared.Models.User user);

		#endregion State Maintenance
	}
}
