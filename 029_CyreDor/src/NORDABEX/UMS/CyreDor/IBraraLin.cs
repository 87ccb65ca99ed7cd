/*
 * Declares a WCF service contract with one operation that returns a DataSet built for a given
 * transaction list limit option.
 */
namespace NORDABEX.UMS.CyreDor
{
    using System.Data;
    using System.ServiceModel;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
    using NORDABEX.UMS.Shared.Models.Common.Limits;
    [WcfServicePath("BraraLin")]
    [ExceptionMarshallingBehavior]
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    public interface IBraraLin
    {
        /// <summary>
        /// The contract types the result only as DataSet, so clients must know which tables and
        /// columns to expect.
        /// </summary>
        [OperationContract]
        DataSet GetData(TransactionListLimitOption transactionListLimitOption);
    }
}
