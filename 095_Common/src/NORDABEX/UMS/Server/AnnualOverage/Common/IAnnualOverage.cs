using System;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Server.AnnualOverage.Common
{
    /// <summary>
    /// This interface contains method CalculateOverage, which is used to implement BillableOveragePSD in the core.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(AnnualOverageConstants.ServicePath)]
    [ServiceKnownType(typeof(AnnualOverageError))]
    public interface IAnnualOverage : IProcessBase
    {
        /// <summary>
        /// Generates overage for meters whose "Gallons of Overage" exceed the value
        /// for the "Billible Overage Threshold" and returns the Guid of the worksheet.
        /// </summary>
        [OperationContract]
        Guid CalculateOverage(AnnualOverageParameters parameters);
    }
}
