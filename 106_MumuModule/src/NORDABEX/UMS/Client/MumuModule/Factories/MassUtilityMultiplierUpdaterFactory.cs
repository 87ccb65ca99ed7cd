/*
 * Client-side implementation of IMUMUService, exported through MEF. Each of the four methods
 * passes its arguments unchanged to the same method on a remote service through
 * WcfFactoryController.Invoke and returns that call's result.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;
using NORDABEX.UMS.Common.MUMUCommon.Interfaces;
using NORDABEX.UMS.Common.MUMUCommon.Models;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.MumuModule.Factories
{
    [Export(typeof(IMUMUService))]
    public class MassUtilityMultiplierUpdaterFactory : IMUMUService
    {
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over these thin wrappers rather than into
        /// them.
        /// </summary>
        [DebuggerStepThrough]
        public ServiceLocationMultiplier SaveServiceLocationMultiplier(ServiceLocationMultiplier persist, int userIDNo)
        {
            // The lambda receives the service instance that Invoke supplies, and the generic
            // arguments name the contract and the type that comes back.
            return WcfFactoryController.Invoke<IMUMUService, ServiceLocationMultiplier>(o => o.SaveServiceLocationMultiplier(persist, userIDNo));
        }
        [DebuggerStepThrough]
        public ModelCollection<ServiceLocationMultiplier> FetchSLMultipliers(ModelCollection<Rate> selectedRates, int userIDNo)
        {
            return WcfFactoryController.Invoke<IMUMUService, ModelCollection<ServiceLocationMultiplier>>(o => o.FetchSLMultipliers(selectedRates, userIDNo));
        }
        [DebuggerStepThrough]
        public ModelCollection<Rate> FetchRates(Service service, int userID)
        {
            return WcfFactoryController.Invoke<IMUMUService, ModelCollection<Rate>>(o => o.FetchRates(service, userID));
        }
        [DebuggerStepThrough]
        public ModelCollection<Service> FetchServices(int companyID, int userID)
        {
            return WcfFactoryController.Invoke<IMUMUService, ModelCollection<Service>>(o => o.FetchServices(companyID, userID));
        }
    }

}
