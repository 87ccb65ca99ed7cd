/*
 * Declares the WCF contract for lookup lists and helper queries. Every operation except the
 * statement e-mail call returns an ADO.NET DataTable or DataSet, so the implementation must give
 * each table a name, because DataTable serialization over WCF fails when TableName is unset.
 * Several operations take XML text as their filter or input, and the layout of that text is set
 * only by agreement between caller and service. GetStatementTotal takes eight flags followed by an
 * optional AutoPayOnly. When a caller omits AutoPayOnly, the C# compiler inserts false at that
 * call site.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract( Namespace = "NORDABEX.UMS.Interfaces" )]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath( "processutils" )]
    public interface IProcessUtils
    {
        [OperationContract]
        DataTable ListStatementSortBy();
        [OperationContract]
        DataTable ListStatementAction();
        [OperationContract]
        DataTable ListDeliquencyAction();
        [OperationContract]
        DataTable ListDeliquencyTypes();
        [OperationContract]
        DataTable ListBillProcessAction();
        [OperationContract]
        DataTable ListBillProcessSortOrder();
        [OperationContract]
        DataTable ListDepositProcessAction();
        [OperationContract]
        DataTable ListDepositInterestProcessAction();
        [OperationContract]
        DataTable ListDepositTranType();
        [OperationContract]
        DataTable ListDepositMonth();
        [OperationContract]
        DataTable ListTranRecordsForReview(String tranFilterXml);
        [OperationContract]
        DataTable GetCompanyPostDateRange(int companyID);
        /// <summary>
        /// Returns a DataSet, so one call can bring back several tables.
        /// </summary>
        [OperationContract]
        DataSet PrepopulateDeliquency( int companyId );
        [OperationContract]
        DataTable BillRateDetail(int companyID);
        [OperationContract]
        DataTable ListDeliquencySortOptions();
        [OperationContract]
        DataTable PreviewExportData( string RouteID, DateTime dtFrom, DateTime dtTo);
        [OperationContract]
        DataTable ListVoidCheckFilters();
        [OperationContract]
        DataTable ListServiceStatusForMassChange();
        [OperationContract]
        DataTable ListBillStatusForMassChange();
        [OperationContract]
        DataTable ListUtilitiesForMassChange(string strXml);
        [OperationContract]
        DataTable ListAllServiceStatusForMassChange();
        [OperationContract]
        DataTable CheckAutoReads(int companyID);
        [OperationContract]
        DataTable ListProcessAction(string ConstVal);
        [OperationContract]
        DataTable ListLocationsForInactivation(string strXml);

        // Statement Printing
        [OperationContract]
        DataTable GetStatementTotal( int companyID, string strXml, bool includeCreditBalance, bool includeZeroBalance,
        bool includeAutoPayment, bool printDuplicate, bool printEmail, bool includeSuppressed, bool allowSuppresion, bool AutoPayOnly = false );
        /// <summary>
        /// Unlike the list operations, this one takes shared model objects rather than XML. It
        /// receives a statement seed, the report to attach, the company id, the altering user's id
        /// and a single destination address, and it returns a CommunicationBatchResult.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.AMS.CommunicationBatchResult SendStatementEmailWithAttachment(
            NORDABEX.UMS.Shared.Models.AMS.CommunicationSeedStatement statementSeed,
            NORDABEX.UMS.Shared.Models.ReportList statementReport,
            int companyId,
            int userAltered,
            string destinationEmailAddress);
    }
}
