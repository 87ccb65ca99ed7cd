/*
 * WCF service contract with a single operation that takes a collection of UdcFilter entries, a
 * company ID, a preview flag and a user ID, and returns a Guid; the remaining contract comes from
 * IProcessBase.
 */
using NORDABEX.Shared.WcfExtensions;
using NORDABEX.UMS.Interfaces;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ServiceModel;

using Nordabex.Ums.Wcf.Infrastructure.Shared;
namespace NORDABEX.UMS.UpdateAdjustmentFactorsModuleCommon
{

    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehaviorAttribute()]
    [WcfServicePath("UpdateAdjustmentFactorsModule")]
    [ServiceKnownType(typeof(ModelCollection<UdcFilter>))]
    [ServiceKnownType(typeof(ModelCollection<AdjustmentFactorResult>))]
    [ServiceKnownType(typeof(ModelCollection<AdjustmentFactorRegisterResult>))]
    public interface IUpdateAdjustmentFactorsModule : IProcessBase
    {
        [OperationContract]
        Guid ProcessUpdates(ModelCollection<UdcFilter> filters, int companyID, Boolean isPreview, int userAltered);

    }
}
