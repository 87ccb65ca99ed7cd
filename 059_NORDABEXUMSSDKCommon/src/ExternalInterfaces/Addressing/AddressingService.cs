using System;
using System.Collections.Generic;
using System.ComponentModel;

using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.Cass;
using NORDABEX.UMS.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing
{
	//This flags enum is intended to indicate the capabilities of various other classes.
	[Flags, DataContract, Serializable]
	public enum AddressingProviderCapabilities
	{
		/// <summary>
		/// Flags enum serialized by DataContract: every member, and every combination, needs
		/// EnumMember on each named value or serialization of that value fails. E.g. MustConfigure
		/// | Online = 1 + 8 = 9 travels as the list of member names.
		/// </summary>
		[EnumMember]
		None = 0,

		/// <summary>
		/// MustConfigure means credentials have to be supplied before the provider can be used; it
		/// is reported alongside abilities in the same value.
		/// </summary>
		[EnumMember]
		MustConfigure = 1,

		[EnumMember]
		SingleAddressCorrection = 2,

		[EnumMember]
		BatchAddressCorrection = 4,

		[EnumMember]
		Online = 8,

		// Exporting the corrected batch as a mailer file (the client's CASS batch command asks for it with batch correction).
		[EnumMember]
		CASSExportMailer = 16,

		Cass = SingleAddressCorrection,
		CASSBatchCorrection = BatchAddressCorrection
	}

	//This is intended to be the semantically friendly way to refer to a given provider.
	[DataContract, Serializable]
	public enum AddressingProvider
	{
		/// <summary>
		/// This is the default provider for address correction and certification.
		/// </summary>
		[EnumMember, Description("Standard CASS")]
		Default = 0,
		
		/// <summary>
		/// This is a third-party, Cloud-based provider commonly used for local government purposes.
		/// </summary>
		[EnumMember, Description("Satori")]
		Satori = 1,

        /// <summary>
        /// This is a third-party, Cloud-based provider for additional address verification.
        /// </summary>
        [EnumMember, Description("Syntel")]
        Syntel = 2,

        /// <summary>
        /// This is a third-party, provider associated with StreetSmartPro.
        /// </summary>
        [EnumMember, Description("Street Sweeper™")]
        StreetSweeper = 3,

        /// <summary>
        /// No addressing provider: the CASS features are off.
        /// </summary>
        [EnumMember, Description("None")]
        NONE = 4
    }


    /// <summary>
    /// This service provides an interface by which clients may ask the server
    /// for various aspects of accomplishing address correction and certification.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("addressing")]
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
	//We know these types of objects can come out as return values, so we need to indicate those.
	[ServiceKnownType(typeof(AddressCorrectionResult))]
	[ServiceKnownType(typeof(System.Data.DataTable))]
	public interface IAddressingService : IProcessBase
	{
        #region Provider Management

        /// <summary>
        /// Indicates the capabilities of a given AddressingProvider.
        /// </summary>
        /// <param name="provider">The provider to check.</param>
        /// <returns>The flags value indicating the capabilities of the provider.</returns>
		[OperationContract]
		AddressingProviderCapabilities GetProviderCapabilities(AddressingProvider provider);

        /// <summary>
        /// Indicates the capabilities and requirements of the currently active provider.
        /// </summary>
        /// <returns>The active capabilities.</returns>
		[OperationContract]
		AddressingProviderCapabilities GetActiveProviderCapabilities();

        #endregion Provider Management

        #region Address Certification

        /// <summary>
        /// Certify an entire address at once for use in address certification.
        /// </summary>
        /// <param name="address">The address to certify.</param>
        /// <returns>CertifyAddressResult containing the address as well as a result type.</returns>
		[OperationContract]
		CertifyAddressResult CertifySingleAddress(Address address);
        #endregion Address Certification

        #region Provider Queries

        /// <summary>
        /// Makes a query to find valid address correction providers, as determined by acquiring valid credentials.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
		IEnumerable<AddressingProvider> ListValidProviders();

		#endregion Provider Queries

		#region Address Correction

		/// <summary>
		/// Processes a batch of address correction. 
		/// </summary>
		/// <param name="limits"></param>
		/// <returns></returns>
		[OperationContract]
		Guid ProcessBatchCorrection(AddressCorrectionLimitOption limits);

		/// <summary>
		/// Persists addresses that were corrected.
		/// </summary>
		/// <param name="addresses"></param>
		/// <param name="userAltered"></param>
		/// <returns></returns>
		[OperationContract]
		Guid PersistCorrectedAddresses(IEnumerable<AddressCorrection> addresses, int userAltered);

		#endregion Address Correction
	}
}
