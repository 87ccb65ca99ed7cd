/*
 * Declares the WCF service contract for mass irrigation factor updates. One operation returns rate
 * details for a tier number, and the other takes a set of rate details with a month factor and an
 * apartment factor. The contract's path attribute uses the shared service path constant.
 */
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Common.MassIrrigationFactorUpdateModuleCommon.Models;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Collections.Generic;
using System.ServiceModel;

namespace NORDABEX.UMS.Common.MassIrrigationFactorUpdate
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePathAttribute(MassIrrigationFactorUpdateConstants.ServicePath)]
    [ExceptionMarshallingBehaviorAttribute]
    public interface IMassIrrigationFactorUpdate
    {
        [OperationContract]
        void MassIrrigationFactorUpdateProcess(IEnumerable<MassIrrigationFactorUpdateRateDetail> rateDetails, MassIrrigationFactorUpdateRateDetail monthFactor, decimal apartmentFactor);
        [OperationContract]
        ModelCollection<MassIrrigationFactorUpdateRateDetail> GetRates(int tierNo);
    }
    public static class MassIrrigationFactorUpdateConstants
    {
        /// <summary>
        /// This must stay a compile-time constant because it is passed as an attribute argument on
        /// the contract.
        /// </summary>
        public const string ServicePath = "massirrigationfactorupdate";
    }
}
