/*
 * Service behavior, applied as an attribute, that puts a VerifyBaseLicenseDispatcherInspector on
 * every endpoint the host exposes. Each incoming request is then checked against the UMS license
 * before it is dispatched. Only ApplyDispatchBehavior does any work; the binding-parameter and
 * validation hooks are empty.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace NORDABEX.UMS.WcfExtensions.Licensing
{
    /// <summary>
    /// Represents the attribute inspecting the service behavior.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true, AllowMultiple = false)]
    public class VerifyBaseLicenseAttribute: Attribute, IServiceBehavior
    {
        //----==== IServiceBehavior implementation ----=====

        /// <summary>
        /// Called when the behavior is applied.
        /// </summary>
        void IServiceBehavior.AddBindingParameters(ServiceDescription service, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
        {
        }

        /// <summary>
        /// Called when the behavior is applied.
        /// </summary>
        void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription service, ServiceHostBase host)
        {
            // Walks every channel dispatcher the host has built, so every listener gets the check
            // and not just a single endpoint.
            foreach (ChannelDispatcher dispBase in host.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endPointDispBase in dispBase.Endpoints)
                {
                    // One new inspector per endpoint; the inspector has no fields, so the
                    // instances are interchangeable.
                    endPointDispBase.DispatchRuntime.MessageInspectors.Add(new VerifyBaseLicenseDispatcherInspector());
                }
            }
        }

        /// <summary>
        /// Called when the service is validated.
        /// </summary>
        void IServiceBehavior.Validate(ServiceDescription service, ServiceHostBase host)
        {
        }
    }
}
