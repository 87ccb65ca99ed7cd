using System;
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Interfaces
{
    ///<summary>
    ///Handles the related utilities for External Interface Config
    ///</summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("externalinterfaceutils")]
    public interface IExternalInterfaceUtils
    {
        #region ListGenericTable

        ///<summary>
        ///Get List of File Formats.
        ///</summary>
        [OperationContract]
        DataTable ListFileFormatTypes();

        /// <summary>
        /// Lists the device types available for import. It takes no arguments, so the result is the
        /// same for every company.
        /// </summary>
        [OperationContract]
        DataTable ListImportDeviceTypes();

        /// <summary>
        /// Get List of Administrator users.
        /// </summary>
        /// <returns> DataTable </returns>
        [OperationContract]
        DataTable ListActiveAdministratorUsers();

        ///<summary>
        ///Get ACH Data for Export
        ///</summary>
        [OperationContract]
        DataTable GetACHInterfaceData(string XmlDS, DateTime FromTranDate, DateTime ToTranDate, int ExportFilter);
        ///<summary>
        ///Fetches the accounting package based on companyID
        ///</summary>
        [OperationContract]
        DataTable ListAccountingPackages(int CompanyId);

        ///<summary>
        ///Fetches the GLAccounts based on Company ID
        ///</summary>
        [OperationContract]
        DataTable ListGLAccounts(int companyID);

        ///<summary>
        ///Fetches the accounting file formats
        ///</summary>
        [OperationContract]
        DataTable ListAccountingFileFormats();

        /// <summary>
        /// Check whether the module requires Reseaquencing changes as part of Interface Configuration
        /// </summary>
        [OperationContract]
        bool IsReSequance(String applicationType);

        /// <summary>
        /// Lists the resequence types. The name is used as it stands and matches IsReSequance,
        /// which decides whether an application type needs them.
        /// </summary>
        [OperationContract]
        DataTable ListResequanceTypes();


        /// <summary>
        /// Gets the list of different Lockbox Formats
        /// </summary>
        [OperationContract]
        DataTable ListLockboxFormats();

        /// <summary>
        /// Both filters are nullable so a caller can send no value for either over WCF. How a null
        /// filter is treated is decided by the service, not by this contract.
        /// </summary>
        [OperationContract]
        DataTable ListCreditReviewProviders(int? intCreditReviewFilterID, int? intFilterType);

        /// <summary>
        /// Lists the MRTK template names. Check IsMRTKInstalled first, because the list only
        /// applies when that component is present.
        /// </summary>
        [OperationContract]
        DataTable ListMRTKTemplateNames();

        /// <summary>
        /// To Check weather merchant reader and toolkit is installed or not
        /// </summary>
        [OperationContract]
        bool IsMRTKInstalled();

        /// <summary>
        /// To get the list of customer address which are certified by CASS and every thing is valid
        /// </summary>
        [OperationContract]
        DataTable ListCASSCertifyAddressData(string strXML, bool creditBalance, bool zeroBalance, bool autoPayment, bool includeEBill, DateTime fromDate, DateTime toDate, bool suppressedStatements, bool allowSuppression, int reportQueryID, bool printDuplicatesForContacts);

        /// <summary>
        /// List AMS providers
        /// </summary>
        [OperationContract]
        DataTable ListAMSProviders();

        /// <summary>
        /// Made the given accounting package default for the company
        /// </summary>
        [OperationContract]
        void SetDefaultAccountingPackage(int companyID, int accountingID, int userAltered, int? qboConfigID);

        #endregion


        #region Retrieve Single
        /// <summary>
        /// Gets configuration information for CYMA accounting information export
        /// </summary>
        /// <param name="companyID">Parent company for the configuration</param>
        /// <returns>Retrieved instance or null for none</returns>
        [OperationContract]
        CYMAConfiguration GetCYMAConfiguration(int companyID);
        #endregion

        #region Single Instance Persistence Operations

        /// <summary>
        /// Saves the specified CYMA configuration instance and returns a copy of
        /// the adjusted instance.
        ///  </summary>
        ///  <param name="configuration">The configuration instance.</param>
        ///  <param name="userAltered">The user saving this change.</param>
        ///  <returns>A copy of the saved and refreshed instance.</returns>
        [OperationContract]
        CYMAConfiguration SaveCYMAConfiguration(CYMAConfiguration configuration, int userAltered);
        #endregion
    }
}
