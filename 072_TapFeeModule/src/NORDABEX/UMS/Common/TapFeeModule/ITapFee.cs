/*
 * Declares the WCF contract for saving and reading tap fee master records and their detail lines.
 * Details belong to a master through TapFeeMasterID, which FetchTapFeeDetails takes to list that
 * master's lines. The service path comes from TapFeeConstants, and the contract is marked with
 * ExceptionMarshallingBehavior.
 */
using System.Collections.Generic;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Common.TapFeeModule.Models;

namespace NORDABEX.UMS.Common.TapFeeModule
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath(TapFeeConstants.ServicePath)]
    public interface ITapFee
    {
        [OperationContract]
        TapFeeMaster UpdateTapFeeMaster(TapFeeMaster Item);

        [OperationContract]
        TapFeeMaster FetchTapFeeMaster(TapFeeMaster Item);

        [OperationContract]
        TapFeeDetail UpdateTapFeeDetail(TapFeeDetail Item);

        [OperationContract]
        void DeleteTapFeeDetail(TapFeeDetail Item);

        [OperationContract]
        List<TapFeeDetail> FetchTapFeeDetails(int TapFeeMasterID);
    }
}
