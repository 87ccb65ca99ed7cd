/*
 * Declares a WCF service contract for server licensing. It has one call to refresh, one that
 * returns all modules, one that returns the server version, and many per-feature queries that each
 * return a LicenseResult. No operation takes an argument, so each answer depends only on the
 * server's state. Whether the feature queries reflect a refresh depends on the implementation, not
 * on this contract.
 */
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("serverlicense")]
    public interface IServerLicense
    {
        /// <summary>
        /// Takes nothing and returns void, so a caller learns of a failed refresh only through a
        /// fault. It is request-reply rather than one-way, so the caller waits until it finishes.
        /// </summary>
        [OperationContract]
        void RefreshServerLicense();

        /// <summary>
        /// Returns a LicenseModules rather than a LicenseResult, so its shape differs from the
        /// per-feature queries below.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseModules GetAllLicenses();

        /// <summary>
        /// This and every other Get...License or Get...Interface operation here return the same
        /// LicenseResult type, so a client can handle every feature's answer with one code path.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetBaseLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetPropertyManagerLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetAccountingInterfaceLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetAMRInterfaceLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetNeptuneEcoderLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetDirectPaymentLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetElectronicPaymentLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetRealPageInterfaceLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetCreditReviewInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetWorkOrderInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetSatoriCASSInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetAMSInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetWaterConservationInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetDocMgmtInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetVOIPInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetCallRecordingInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetDocumentImagingInterface();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetChallengeQuestionsLicense();

        /// <summary>
        /// The only operation in this contract that returns a ServerVersion, set among the license
        /// queries.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.ServerVersion GetUMSServerVersion();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetStockModuleLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetDataExtractToolLicense();

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Licensing.LicenseResult GetMobileMessagingServiceLicense();
    }
}
