/*
 * Declares two WCF contracts served under the same "dataexchange" path, along with the enums they
 * use. IDataExchangeService lists providers and the properties each serves for a company, previews
 * export rows, and starts an export whose returned Int32 keys the status, count, error, file-text,
 * stop, shutdown and update calls. IPropertyManagement reads and saves each property's interface
 * settings and charge codes, and runs an import or export from a DataSet. Its own status, error,
 * count and cleanup calls are also keyed on a process ID.
 */
using System;
using System.Data;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ServiceModel.Configuration;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange
{
    /// <summary>
    /// Its members carry the fixed numbers 0 and 1. GetDataExchangeProviders takes the filter type
    /// as a plain int.
    /// </summary>
    public enum DataExchangeFilterType
    {
        AllProviders = 0,
        DataExchangeProviderID = 1
    }

    #region IDataExchangeService

    //<summary>
    //IDataExchangeService 
    //</summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("dataexchange")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IDataExchangeService
    {
        [OperationContract]
        DataTable GetDataExchangeProviders(int intFilterTypeID, int? intDataExhangeFilterID);

        [OperationContract]
        DataTable ListPropertiesForProvider(int intCompanyID, int intDataExchangeProviderID);

        /// <summary>
        /// This call and the five after it take a process ID, the kind of Int32 that
        /// ExportFileProcess returns.
        /// </summary>
        [OperationContract]
        int GetTotalRecords(int processID);

        [OperationContract]
        int QueryStatus(int processID);

        [OperationContract]
        void StopProcess(Int32 processID);

        [OperationContract]
        DataTable GetProcessErrorRecords(int processID);

        [OperationContract]
        void ShutDownProcess(Int32 processID);

        [OperationContract]
        string GetFileText(Int32 processID);

        /// <summary>
        /// Takes the same three arguments as ExportFileProcess, but returns the rows as a DataTable
        /// instead of a process ID.
        /// </summary>
        [OperationContract]
        DataTable PreviewExportData(int intDataExchangeProviderID, string inXml, bool blnIncludeExported);

        [OperationContract]
        Int32 ExportFileProcess(int intDataExchangeProviderID, string inXml, bool blnIncludeExported);

        [OperationContract]
        void UpdateExportedTrans(Int32 processID, Int32 intUserID);

        [OperationContract]
        DataTable GetExportDayDesc();

    }//IDataExchangeService

    /// <summary>
    /// IPropertyManagement 
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("dataexchange")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IPropertyManagement
    {
        [OperationContract]
        DataTable GetPropertyInterfaceData(Int32 intPropertyManagementPropertyID);

        [OperationContract]
        void PropMgmtInterfacePersist(Int32 intPropertyManagementPropertyID, Int32 intPropertyManagementExportTypeID,
            byte[] intPropertyManagementVersionNo);

        [OperationContract]
        void SavePropMgmtInterfaceDetails(Int32 intPropertyManagementPropertyID, Int32 intUserAltered,
            DataTable dtbPropMgmtInterfaceData);

        [OperationContract]
        void SaveExportChargeCodes(Int32 intUserAltered, DataTable dtbExportChargeCodes);

        [OperationContract]
        DataTable GetPropertiesWithInterfaceTypes(int? companyID, int exportTypeFilter);

        /// <summary>
        /// Takes a DataSet of the shape BuildProcessDetails returns for a ProcessType. It returns
        /// an int process ID of the kind that GetStatus, GetErrorRecords, TotalRecords and
        /// ClearCompletedProcess take.
        /// </summary>
        [OperationContract]
        int ProcessInterface(DataSet dsProcessDetails, ProcessType processType);

        [OperationContract]
        DataTable GetPropertiesByProcessType(int? companyID, int? propertyID, 
            ProcessType processTypeFilter);

        /// <summary>
        /// Method to build the dataset to send to the process to be processed
        /// </summary>
        /// <param name="processType"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet BuildProcessDetails(ProcessType processType);

        [OperationContract]
        int GetStatus(Int32 processID);

        /// <summary>
        /// Returns a DataSet here, while the error call on IDataExchangeService returns a
        /// DataTable.
        /// </summary>
        [OperationContract]
        DataSet GetErrorRecords(Int32 processID);

        [OperationContract]
        int TotalRecords(Int32 processID);

        /// <summary>
        /// Method to clear the process from processtransaction stuff once it is completed
        /// </summary>
        /// <param name="processID"></param>
        [OperationContract]
        void ClearCompletedProcess(Int32 processID);

    }//IPropertyManagement

    /// <summary>
    /// None is 99, not 2, so the members are not contiguous. Compare against the named values
    /// rather than a numeric range.
    /// </summary>
    public enum ProcessType
    {
        Import = 0,
        Export = 1,
        None = 99
    }
    #endregion

}
