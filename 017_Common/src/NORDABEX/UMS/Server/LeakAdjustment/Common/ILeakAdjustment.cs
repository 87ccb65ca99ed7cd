/*
 * WCF service contract for leak adjustments, published under the "leakadjustment" path. Both
 * operations take the same parameter object: ProcessData returns a Guid and GetData returns result
 * rows and an error. LeakAdjustmentError is registered as a known type so that it can be
 * serialized.
 */
using NORDABEX.UMS.Interfaces;
using System;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Server.LeakAdjustment.Common
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("leakadjustment")]
    [ServiceKnownType(typeof(LeakAdjustmentError))]
    public interface ILeakAdjustment : IProcessBase
    {
        [OperationContract]
        Guid ProcessData(LeakAdjustmentParameters parameters);

        [OperationContract]
        LeakAdjustmentResponse GetData(LeakAdjustmentParameters parameters);
    }
}
