/*
 * Implements IMassIrrigationFactorUpdate on the client side and is exported to MEF under that
 * interface. Each method passes a lambda that makes the same call, with the same arguments, to
 * WcfFactoryController.Invoke. GetRates returns whatever Invoke returns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NORDABEX.UMS.Common.MassIrrigationFactorUpdate;
using NORDABEX.UMS.Common.MassIrrigationFactorUpdateModuleCommon.Models;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.Factories
{
    [Export(typeof(IMassIrrigationFactorUpdate))]
    public class MassIrrigationFactorUpdateModuleFactory : IMassIrrigationFactorUpdate
    {
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over these thin forwarding methods instead
        /// of into them.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void MassIrrigationFactorUpdateProcess(IEnumerable<MassIrrigationFactorUpdateRateDetail> rateDetails, MassIrrigationFactorUpdateRateDetail monthFactor, decimal apartmentFactor)
        {
            WcfFactoryController.Invoke<IMassIrrigationFactorUpdate>(o => o.MassIrrigationFactorUpdateProcess(rateDetails, monthFactor, apartmentFactor));
        }

        [System.Diagnostics.DebuggerStepThrough]
        public ModelCollection<MassIrrigationFactorUpdateRateDetail> GetRates(int tierNo)
        {
            return WcfFactoryController.Invoke<IMassIrrigationFactorUpdate, ModelCollection<MassIrrigationFactorUpdateRateDetail>>(o => o.GetRates(tierNo));
        }
    }
}
