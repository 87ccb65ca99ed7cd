/*
 * Declares a WCF service contract of report operations, each taking one string argument named
 * strXML and returning a DataSet, so a client gets tabular results with their schema in one reply.
 * The contract holds no state and sets no call order; each operation stands alone.
 */
using System;
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// The Namespace value is part of the contract's identity on the wire, so changing it breaks
    /// clients built against the current one.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("reportutilsweb")]
    public interface IReportUtilsWeb
    {
        #region VacancyReport
        /// <summary>
        /// Gives the data set contain vacancy report data
        /// </summary>
        /// <param name="strXML"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet VacancyReport(string strXML);
        #endregion

        #region ResidentListReport
        [OperationContract]
        DataSet ResidentListReport(string strXML);
        #endregion

        #region BillingActivityReport
        [OperationContract]
        DataSet BillingActivityReport(string strXML);
        #endregion

        #region DeliquencyReport
        /// <summary>
        /// The method name forms the operation's default action, so it must stay spelled as it is,
        /// or existing clients will call an action that no longer exists.
        /// </summary>
        [OperationContract]
        DataSet DeliquencyReport(string strXML);
        #endregion

        #region AgedReceivablesReport
        [OperationContract]
        DataSet AgedReceivablesReport(string strXML);
        #endregion

        #region ResidentActivityReport
        [OperationContract]
        DataSet ResidentActivityReport(string strXML);
        #endregion

        #region CollectionReport
        /// <summary>
        /// Obsolete only warns code that references this method. OperationContract still keeps it
        /// in the exposed contract, so the endpoint goes on publishing it.
        /// </summary>
        [OperationContract]
        [Obsolete("This operation is no longer supported.")]
        DataSet CollectionReport(string strXML);
        #endregion

        #region TransactionListReport
        [OperationContract]
        DataSet TransactionListReport(string strXML);
        #endregion

        #region MeterReadingRouteReport
        [OperationContract]
        DataSet MeterReadingRouteReport(string strXML);
        #endregion

        #region ResidentAuditReport
        [OperationContract]
        DataSet ResidentAuditReport(string strXML);
        #endregion

        #region CWESweepSummary
        [OperationContract]
        DataSet CWESweepSummary(string strXML);
        #endregion

        #region ShutOffRegister
        [OperationContract]
        DataSet ShutOffRegister(string strXML);
        #endregion
    }
}
