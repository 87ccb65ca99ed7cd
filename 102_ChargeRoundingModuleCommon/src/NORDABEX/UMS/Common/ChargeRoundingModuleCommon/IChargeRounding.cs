/*
 * Declares the WCF contract for the charge rounding service, published under
 * ChargeRoundingConstants.ServicePath. One operation returns UnevenTransactions records for a
 * company ID. The other takes a collection of those records and returns
 * AdjustUnevenTransactionError items.
 */
using System.ServiceModel;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Common.ChargeRoundingModuleCommon.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.Common.ChargeRoundingModuleCommon
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(NORDABEX.UMS.Common.ChargeRoundingModuleCommon.ChargeRoundingConstants.ServicePath)]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IChargeRounding
    {
        [OperationContract]
        ModelCollection<UnevenTransactions> GetUnevenTransactions(int companyID);

        /// <summary>
        /// The input is the same collection type that GetUnevenTransactions returns, so its result
        /// can be passed straight back here.
        /// </summary>
        [OperationContract]
        ModelCollection<AdjustUnevenTransactionError> AdjustUnevenTransactions(ModelCollection<UnevenTransactions> transactions, int userAltered);
    }
}
