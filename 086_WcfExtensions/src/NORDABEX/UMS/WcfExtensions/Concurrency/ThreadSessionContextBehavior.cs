/*
 * Endpoint behavior that attaches a ThreadSessionContextInitializer to an endpoint's operations
 * when WCF builds that endpoint's dispatch side. Each operation call then ends with the shared
 * thread session context cleared. The binding, client and validation hooks are empty, so only the
 * service side is affected.
 */
using System.Linq;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace NORDABEX.UMS.WcfExtensions.Concurrency
{
    /// <summary>
    /// Represents the behavior applied to each WCF service.
    /// </summary>
    public class ThreadSessionContextBehavior : IEndpointBehavior
    {
        //----==== IEndpointBehavior implementation ----=====

        /// <summary>
        /// Called when the endoint behavior is applied.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Called when the endoint behavior is applied.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        /// <summary>
        /// Called when the endoint behavior is applied.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Visits the operations in the order the dispatch runtime lists them; an endpoint with
            // no operations gets nothing.
            foreach (DispatchOperation dispatchOperation in endpointDispatcher.DispatchRuntime.Operations)
            {
                // Guards against adding a second initializer. Finding one already present returns
                // from the whole method, so any operations after it in the loop are not visited.
                if (dispatchOperation.CallContextInitializers.Where(o => o is ThreadSessionContextInitializer).Any()) return;

                // A new initializer for each operation; it holds no fields, so separate instances
                // behave alike.
                dispatchOperation.CallContextInitializers.Add(new ThreadSessionContextInitializer());
            }
        }

        /// <summary>
        /// Called when the endoint behavior is applied.
        /// </summary>
        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
