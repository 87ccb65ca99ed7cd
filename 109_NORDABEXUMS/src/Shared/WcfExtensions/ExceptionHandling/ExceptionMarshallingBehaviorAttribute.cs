using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions
{
    /// <summary>
    /// Carries exceptions across a WCF call. On a service contract or a service class it makes the
    /// service send any exception that is not already a FaultException as a fault holding the
    /// serialized exception; on a contract used by a client it reads such a fault back and throws
    /// the original exception (a FacadeException stays a FacadeException), so callers catch the
    /// same types they would catch in process. Other faults pass through unchanged.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true, AllowMultiple = false)]
    public class ExceptionMarshallingBehaviorAttribute : Attribute, IServiceBehavior, IContractBehavior, IEndpointBehavior
    {
        /// <summary>
        /// The root element name and namespace of a marshalled exception in the fault detail.
        /// </summary>
        public const string DetailName = "MarshalledException";
        public const string DetailNamespace = "http://schemas.nordabex.com/wcfextensions/exceptionhandling";

        #region IServiceBehavior

        void IServiceBehavior.AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                var dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher != null)
                {
                    AddErrorHandler(dispatcher);
                }
            }
        }

        void IServiceBehavior.Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        #endregion

        #region IContractBehavior

        void IContractBehavior.AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IContractBehavior.ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            AddMessageInspector(clientRuntime);
        }

        void IContractBehavior.ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            AddErrorHandler(dispatchRuntime.ChannelDispatcher);
        }

        void IContractBehavior.Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }

        #endregion

        #region IEndpointBehavior

        void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IEndpointBehavior.ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            AddMessageInspector(clientRuntime);
        }

        void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            AddErrorHandler(endpointDispatcher.ChannelDispatcher);
        }

        void IEndpointBehavior.Validate(ServiceEndpoint endpoint)
        {
        }

        #endregion

        private static void AddErrorHandler(ChannelDispatcher dispatcher)
        {
            // A contract and its service class may both carry the attribute; one handler is enough.
            if (dispatcher == null)
            {
                return;
            }
            foreach (var handler in dispatcher.ErrorHandlers)
            {
                if (handler is ExceptionMarshallingErrorHandler)
                {
                    return;
                }
            }
            dispatcher.ErrorHandlers.Add(new ExceptionMarshallingErrorHandler());
        }

        private static void AddMessageInspector(ClientRuntime clientRuntime)
        {
            foreach (var inspector in clientRuntime.MessageInspectors)
            {
                if (inspector is ExceptionMarshallingMessageInspector)
                {
                    return;
                }
            }
            clientRuntime.MessageInspectors.Add(new ExceptionMarshallingMessageInspector());
        }

        internal static XmlObjectSerializer CreateSerializer()
        {
            return new NetDataContractSerializer(DetailName, DetailNamespace);
        }
    }

    /// <summary>
    /// Service side: turns an exception into a fault whose detail is the serialized exception.
    /// </summary>
    public class ExceptionMarshallingErrorHandler : IErrorHandler
    {
        public bool HandleError(Exception error)
        {
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // Faults the service raised on purpose keep their own form.
            if (error == null || error is FaultException)
            {
                return;
            }
            var messageFault = MessageFault.CreateFault(
                FaultCode.CreateReceiverFaultCode(new FaultCode(ExceptionMarshallingBehaviorAttribute.DetailName, ExceptionMarshallingBehaviorAttribute.DetailNamespace)),
                new FaultReason(error.Message),
                error,
                ExceptionMarshallingBehaviorAttribute.CreateSerializer());
            fault = Message.CreateMessage(version, messageFault, null);
        }
    }

    /// <summary>
    /// Client side: throws the exception a marshalled fault carries.
    /// </summary>
    public class ExceptionMarshallingMessageInspector : IClientMessageInspector
    {
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (reply == null || !reply.IsFault)
            {
                return;
            }
            var buffer = reply.CreateBufferedCopy(int.MaxValue);
            reply = buffer.CreateMessage();
            var messageFault = MessageFault.CreateFault(buffer.CreateMessage(), int.MaxValue);
            if (!messageFault.HasDetail)
            {
                return;
            }
            Exception exception = null;
            using (var reader = messageFault.GetReaderAtDetailContents())
            {
                var serializer = ExceptionMarshallingBehaviorAttribute.CreateSerializer();
                if (serializer.IsStartObject(reader))
                {
                    exception = serializer.ReadObject(reader) as Exception;
                }
            }
            if (exception != null)
            {
                throw exception;
            }
        }
    }
}
