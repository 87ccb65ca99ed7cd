/*
 * Starts one WCF ServiceHost per exported service. StartWcfServices builds a MEF container from
 * the assemblies a subclass supplies and rejects duplicate base paths or contracts. It then works
 * out each service's address and binding type from its export metadata and the StartParameters.
 * Each host is configured in a fixed order (service behaviors, metadata and throttling, binding
 * and credentials), then opened, and its operation serializer limits are adjusted last. Each step
 * raises an event carrying the host, so subscribers can change it further, and ServiceParameters,
 * fixed at construction, supplies addresses, timeouts, throttles and certificates.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.Common.WcfServices.Interfaces;
using System.Reflection;
using NORDABEX.UMS.FCL.Utils;
using static NORDABEX.UMS.FCL.Utils.Enumerations;
using NORDABEX.UMS.Server.Services.Common.Parameters;

namespace NORDABEX.UMS.Server.Services.Common.Controllers
{
    public abstract class ServicesController
    {
        /// <summary>
        /// Each event is raised synchronously on the thread calling StartWcfServices, with the host
        /// being configured; an exception thrown by a handler propagates and aborts the start.
        /// </summary>
        public event EventHandler<ServiceHostEventArgs> AppliedServiceBehaviors;
        public event EventHandler<ServiceHostEventArgs> AppliedServiceEndpointBehaviors;
        public event EventHandler<ServiceHostEventArgs> AppliedServiceMetadata;
        public event EventHandler<ServiceHostEventArgs> AppliedServiceBinding;
        public event EventHandler<ServiceHostEventArgs> AppliedServiceCredentials;
        public event EventHandler<ServiceHostEventArgs> ServiceOpened;

        private readonly ServiceParameters _ServiceParameters;

        /// <summary>
        /// Null is rejected here so the properties below can reach the parameter groups without
        /// checks; ServiceParameters itself rejects null groups.
        /// </summary>
        public ServicesController(ServiceParameters ServiceParameters)
        {
            if (ServiceParameters == null)
                throw new ArgumentNullException("ServiceParameters");

            this._ServiceParameters = ServiceParameters;
        }

        public ServiceParameters ServiceParameters { get { return this._ServiceParameters; } }
        public StartParameters StartParameters { get { return this.ServiceParameters.StartParameters; } }
        public ThrottleParameters ThrottleParameters { get { return this.ServiceParameters.ThrottleParameters; } }
        public CertificateParameters CertificateParameters { get { return this.ServiceParameters.CertificateParameters; } }

       
        /// <summary>
        /// Returns the opened hosts in export order. The base address must be a non-empty absolute
        /// URI string; otherwise an InvalidOperationException with a localized message is thrown
        /// before any container is created.
        /// </summary>
        public IEnumerable<ServiceHost> StartWcfServices()
        {
            List<ServiceHost> services = new List<ServiceHost>();
            Uri baseAddress = null;
            if (String.IsNullOrEmpty(this.StartParameters.BaseAddress))
                throw new InvalidOperationException(Globalization.GetServerMessage(ServerExceptionName.ServicesControllerBaseAddressRequired));
            try
            {
                baseAddress = new Uri(this.StartParameters.BaseAddress);
            }
            catch
            {
                // Any exception from parsing is replaced by the localized "invalid" message, so
                // the original parse error is not passed on.
                throw new InvalidOperationException(Globalization.GetServerMessage(ServerExceptionName.ServicesControllerBaseAddressInvalid));
            }

            // The container is disposed when the loop ends; each export's instance is only used
            // for its runtime type, since ServiceHost builds its own service instances from that
            // type.
            using (CompositionContainer container = this.CreateContainer())
            {
                IEnumerable<Lazy<IWcfService, IWcfServiceMetadata>> wcfServices = container.GetExports<IWcfService, IWcfServiceMetadata>();
                Dictionary<string, IWcfServiceMetadata> basePathService = new Dictionary<string, IWcfServiceMetadata>();
                Dictionary<Type, IWcfServiceMetadata> contractService = new Dictionary<Type, IWcfServiceMetadata>();

                foreach (Lazy<IWcfService, IWcfServiceMetadata> wcfService in wcfServices)
                {
                    // Duplicates are compared on the raw BasePath, ordinal and case-sensitive,
                    // before leading slashes are stripped below. On a clash the message names the
                    // contract that registered the path first.
                    if (basePathService.ContainsKey(wcfService.Metadata.BasePath) == false)
                        basePathService.Add(wcfService.Metadata.BasePath, wcfService.Metadata);
                    else
                        throw new InvalidOperationException(String.Format("Base path '{0}' has already been defined by '{1}'.", wcfService.Metadata.BasePath, basePathService[wcfService.Metadata.BasePath].ServiceContractType.Name.ToString()));

                    // A contract type may be exported only once; a second export throws.
                    if (contractService.ContainsKey(wcfService.Metadata.ServiceContractType) == false)
                        contractService.Add(wcfService.Metadata.ServiceContractType, wcfService.Metadata);
                    else
                        throw new InvalidOperationException(String.Format("Service contract '{0}' has already been defined.", wcfService.Metadata.ServiceContractType.Name.ToString()));

                    // A service-level binding override wins over the global binding type. For
                    // example, global Tcp with OverrideBindingType BasicHttps gives BasicHttps for
                    // this host's metadata and endpoint.
                    ServiceBindingType serviceBindingType = 
                        (wcfService.Metadata.OverrideBindingType != ServiceBindingType.None) ? wcfService.Metadata.OverrideBindingType : this.StartParameters.ServiceBindingType;
                    
                    string serviceBaseAddress;
                    if (String.IsNullOrEmpty(wcfService.Metadata.OverrideBaseAddress) == true && wcfService.Metadata.OverridePort <= 0 && wcfService.Metadata.OverrideBindingType == ServiceBindingType.None)
                        serviceBaseAddress = baseAddress.ToString(); //If no overrides have been defined, simply use the default base address.
                    else
                    {
                        UriBuilder uriBuilder;
                        if (String.IsNullOrEmpty(wcfService.Metadata.OverrideBaseAddress) == false)
                        {
                            uriBuilder = new UriBuilder();
                            uriBuilder.Host = wcfService.Metadata.OverrideBaseAddress;
                            uriBuilder.Scheme = baseAddress.Scheme;
                            uriBuilder.Port = baseAddress.Port;
                        }
                        else
                            uriBuilder = new UriBuilder(baseAddress);

                        // The scheme comes from the override binding type's default scheme, while
                        // the port stays the base one unless OverridePort is also set.
                        if (wcfService.Metadata.OverrideBindingType != ServiceBindingType.None)
                            uriBuilder.Scheme = wcfService.Metadata.OverrideBindingType.GetDefaultScheme();

                        if (wcfService.Metadata.OverridePort > 0)
                            uriBuilder.Port = wcfService.Metadata.OverridePort;

                        serviceBaseAddress = uriBuilder.ToString();
                    }

                    if (serviceBaseAddress.EndsWith("/", StringComparison.OrdinalIgnoreCase) == false)
                        serviceBaseAddress += "/";

                    string basePath = wcfService.Metadata.BasePath;
                    while (basePath.StartsWith("/", StringComparison.OrdinalIgnoreCase) == true)
                        basePath = basePath.Substring(1, basePath.Length - 1);

                    // Reading Value creates the exported instance through MEF; only its concrete
                    // type is handed to ServiceHost.
                    ServiceHost serviceHost = new ServiceHost(wcfService.Value.GetType(), new Uri(serviceBaseAddress + basePath));
                    // Behaviors, metadata and the contract endpoint are all set before Open,
                    // because Open builds the running host from the description.
                    this.SetupServiceBehaviors(serviceHost);
                    this.SetupServiceMetadata(serviceHost, serviceBindingType);

                    this.SetupServiceBinding(serviceHost, wcfService.Metadata, serviceBindingType);

                    // An exception from Open propagates out of StartWcfServices.
                    serviceHost.Open();

                    this.RaiseServiceHostEvent(ServiceOpened, serviceHost);
                    // Runs after Open and after ServiceOpened has been raised; it walks every
                    // endpoint then in the description, the mex endpoint included.
                    this.SetupServiceEndpointBehaviors(serviceHost);

                    services.Add(serviceHost);
                }
            }
            return services;
        }

        /// <summary>
        /// Builds a catalog over each assembly from GetServiceAssemblies; the caller owns and
        /// disposes the returned container.
        /// </summary>
        private CompositionContainer CreateContainer()
        {
            AggregateCatalog catalog = new AggregateCatalog();
            foreach (var assembly in this.GetServiceAssemblies()){
                catalog.Catalogs.Add(new AssemblyCatalog(assembly));
            }
            
            
            var insContain =  new CompositionContainer(catalog);

            // Composes the container object itself as a part before it is returned; the exports
            // are created later, when StartWcfServices reads each Lazy value.
            AttributedModelServices.ComposeParts(insContain);

            return insContain;
        }
        /// <summary>
        /// Must return the assemblies scanned for IWcfService exports; an empty sequence yields an
        /// empty host list.
        /// </summary>
        protected abstract IEnumerable<Assembly> GetServiceAssemblies();
        /// <summary>
        /// Returns the binding configuration name for a binding type, passed straight to the WCF
        /// binding constructors in SetupServiceBinding.
        /// </summary>
        protected abstract string GetBindingConfigurationName(ServiceBindingType ServiceBindingType);
        /// <summary>
        /// Raises the object graph limit to Int32.MaxValue and asks for a new service instance per
        /// call on the ServiceBehaviorAttribute found in the host description.
        /// </summary>
        private void SetupServiceBehaviors(ServiceHost Service)
        {
            var attribute = Service.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            if (attribute == null)
                attribute = new ServiceBehaviorAttribute();

            attribute.MaxItemsInObjectGraph = Int32.MaxValue;
            attribute.InstanceContextMode = InstanceContextMode.PerCall;
            
            this.RaiseServiceHostEvent(AppliedServiceBehaviors, Service);
        }

        /// <summary>
        /// Lifts the DataContractSerializer graph limit to Int32.MaxValue on every operation that
        /// has that behavior; operations without it are skipped.
        /// </summary>
        private void SetupServiceEndpointBehaviors(ServiceHost Service)
        {
            foreach (ServiceEndpoint serviceEndpoint in Service.Description.Endpoints)
            {
                foreach (OperationDescription operationDescription in serviceEndpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior behavior = operationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();
                    if (behavior != null)
                        behavior.MaxItemsInObjectGraph = Int32.MaxValue;
                }
            }

            this.RaiseServiceHostEvent(AppliedServiceEndpointBehaviors, Service);
        }

        /// <summary>
        /// Configures the metadata publishing, debug and throttling behaviors, adding each one only
        /// when it is missing so existing instances are reused. It also adds a metadata exchange
        /// endpoint matching the transport.
        /// </summary>
        private void SetupServiceMetadata(ServiceHost Service, ServiceBindingType serviceBindingType)
        {
            ServiceMetadataBehavior serviceMetadataBehavior = Service.Description.Behaviors.Find<ServiceMetadataBehavior>();
            if (serviceMetadataBehavior == null)
            {
                serviceMetadataBehavior = new ServiceMetadataBehavior();
                Service.Description.Behaviors.Add(serviceMetadataBehavior);
            }

            // The plain HTTP types publish metadata over HTTP GET and the HTTPS types over HTTPS
            // GET; Tcp publishes only through the mex endpoint. None or any other value throws
            // NotImplementedException.
            switch (serviceBindingType)
            {
                case ServiceBindingType.Http:
                case ServiceBindingType.BasicHttp:
                    serviceMetadataBehavior.HttpGetEnabled = true;
                    serviceMetadataBehavior.HttpsGetEnabled = false;
                    break;
                case ServiceBindingType.Https:
                case ServiceBindingType.BasicHttps:
                    serviceMetadataBehavior.HttpGetEnabled = false;
                    serviceMetadataBehavior.HttpsGetEnabled = true;
                    break;
                case ServiceBindingType.Tcp:
                    serviceMetadataBehavior.HttpGetEnabled = false;
                    serviceMetadataBehavior.HttpsGetEnabled = false;
                    break;
                default:
                    throw new NotImplementedException(serviceBindingType.ToString());
            }

            serviceMetadataBehavior.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;

            ServiceDebugBehavior serviceDebugBehavior = Service.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (serviceDebugBehavior == null)
            {
                serviceDebugBehavior = new ServiceDebugBehavior();
                Service.Description.Behaviors.Add(serviceDebugBehavior);
            }
            // Faults sent to clients never carry exception details.
            serviceDebugBehavior.IncludeExceptionDetailInFaults = false;

            ServiceThrottlingBehavior serviceThrottlingBehavior = Service.Description.Behaviors.Find<ServiceThrottlingBehavior>();
            if (serviceThrottlingBehavior == null)
            {
                serviceThrottlingBehavior = new ServiceThrottlingBehavior();
                Service.Description.Behaviors.Add(serviceThrottlingBehavior);
            }

            // Throttle values are copied as given, with no range check here.
            serviceThrottlingBehavior.MaxConcurrentCalls = this.ThrottleParameters.MaxConcurrentCalls;
            serviceThrottlingBehavior.MaxConcurrentInstances=this.ThrottleParameters.MaxConcurrentInstances;
            serviceThrottlingBehavior.MaxConcurrentSessions = this.ThrottleParameters.MaxConcurrentSessions;

            Binding mexBinding = null;
            switch (serviceBindingType)
            {
                case ServiceBindingType.Http:
                case ServiceBindingType.BasicHttp:
                    mexBinding = MetadataExchangeBindings.CreateMexHttpBinding();
                    break;
                case ServiceBindingType.Https:
                case ServiceBindingType.BasicHttps:
                    mexBinding = MetadataExchangeBindings.CreateMexHttpsBinding();
                    break;
                case ServiceBindingType.Tcp:
                    // The mex tcp binding gets the same listen backlog and pending connection
                    // limits as the service's NetTcpBinding. The cast and the element lookup are
                    // null-checked, so any other binding shape keeps its defaults.
                    mexBinding = MetadataExchangeBindings.CreateMexTcpBinding();
                    CustomBinding customBinding = mexBinding as CustomBinding;
                    if (customBinding != null){
                        TcpTransportBindingElement transportBindingElement = customBinding.Elements.Find<TcpTransportBindingElement>();
                        if (transportBindingElement != null){
                            transportBindingElement.ListenBacklog = this.ThrottleParameters.SocketListenBacklog;
                            transportBindingElement.MaxPendingConnections = this.ThrottleParameters.SocketMaxConnections;
                        }
                    }
                    break;
                default:
                    throw new NotImplementedException(serviceBindingType.ToString());
            }
            if(mexBinding != null)
                Service.AddServiceEndpoint("IMetadataExchange", mexBinding, "mex");

            this.RaiseServiceHostEvent(this.AppliedServiceMetadata, Service);
        }

        /// <summary>
        /// Creates the binding from the subclass's named configuration and adds the service
        /// contract endpoint. For the two HTTPS types it also sets up certificates.
        /// </summary>
        private void SetupServiceBinding(ServiceHost Service, IWcfServiceMetadata Metadata, ServiceBindingType serviceBindingType)
        {
            string bindingConfigurationName = this.GetBindingConfigurationName(serviceBindingType);

            Binding binding;
            switch (serviceBindingType)
            {
                case ServiceBindingType.Http:
                    // A contract type named exactly TeleWorks always gets Text encoding; every
                    // other contract uses StartParameters.MessageEncoding. The same rule repeats
                    // in the HTTP cases below.
                    binding = new WSHttpBinding(bindingConfigurationName)
                    { 
                        MessageEncoding = 
                            Metadata.ServiceContractType.Name=="TeleWorks" ? WSMessageEncoding.Text : 
                            this.StartParameters.MessageEncoding 
                    };
                    break;
                case ServiceBindingType.BasicHttp:
                    binding = new BasicHttpBinding(bindingConfigurationName)
                    {
                        MessageEncoding =
                            Metadata.ServiceContractType.Name == "TeleWorks" ? WSMessageEncoding.Text :
                            this.StartParameters.MessageEncoding 
                    };
                    break;
                case ServiceBindingType.Https:
                    binding = new WSHttpBinding(bindingConfigurationName)
                    {
                        MessageEncoding =
                            Metadata.ServiceContractType.Name == "TeleWorks" ? WSMessageEncoding.Text :
                            this.StartParameters.MessageEncoding
                    };
                    // Credentials are set up only for Https and BasicHttps, before the endpoint is
                    // added.
                    this.SetupServiceCredentials(Service);
                    break;
                case ServiceBindingType.BasicHttps:
                    binding = new BasicHttpBinding(bindingConfigurationName)
                    {
                        MessageEncoding =
                            Metadata.ServiceContractType.Name == "TeleWorks" ? WSMessageEncoding.Text:
                            this.StartParameters.MessageEncoding
                    };
                    this.SetupServiceCredentials(Service);
                    break;
                case ServiceBindingType.Tcp:
                    // No message encoding is set for Tcp; its socket limits come from
                    // ThrottleParameters instead.
                    binding = new NetTcpBinding(bindingConfigurationName)
                    { 
                        ListenBacklog = this.ThrottleParameters.SocketListenBacklog,
                        MaxConnections = this.ThrottleParameters.SocketMaxConnections
                    };
                    break;
                default:
                    throw new NotImplementedException(serviceBindingType.ToString());
            }

            // Only positive values replace the timeouts from the binding configuration; 0 or a
            // negative value keeps them. For example, OpenTimeoutSeconds 90 gives 00:01:30.
            if (this.StartParameters.OpenTimeoutSeconds > 0)
                binding.OpenTimeout = new TimeSpan(0, 0, this.StartParameters.OpenTimeoutSeconds);
            if (this.StartParameters.CloseTimeoutSeconds > 0)
                binding.CloseTimeout = new TimeSpan(0, 0, this.StartParameters.CloseTimeoutSeconds);
            if (this.StartParameters.ReceiveTimeoutSeconds > 0)
                binding.ReceiveTimeout = new TimeSpan(0, 0, this.StartParameters.ReceiveTimeoutSeconds);
            if (this.StartParameters.SendTimeoutSeconds > 0)
                binding.SendTimeout = new TimeSpan(0, 0, this.StartParameters.SendTimeoutSeconds);

            // An empty relative address places the endpoint at the host base address itself.
            Service.AddServiceEndpoint(Metadata.ServiceContractType, binding, String.Empty);

            this.RaiseServiceHostEvent(AppliedServiceBinding, Service);
        }

        /// <summary>
        /// A null or empty FindValue skips all certificate setup and also the
        /// AppliedServiceCredentials event.
        /// </summary>
        private void SetupServiceCredentials(ServiceHost Service)
        {
            if (string.IsNullOrEmpty(this.CertificateParameters.FindValue))
                return;

            ServiceCredentials serviceCredentials = Service.Description.Behaviors.Find<ServiceCredentials>();
            if (serviceCredentials == null)
            {
                serviceCredentials = new ServiceCredentials();
                Service.Description.Behaviors.Add(serviceCredentials);
            }

            // The same store and search values choose both the service certificate and the client
            // certificate.
            serviceCredentials.ServiceCertificate.SetCertificate(
                this.CertificateParameters.StoreLocation,
                this.CertificateParameters.StoreName,
                this.CertificateParameters.X509FindType,
                this.CertificateParameters.FindValue);

            serviceCredentials.ClientCertificate.SetCertificate(
                this.CertificateParameters.StoreLocation,
                this.CertificateParameters.StoreName,
                this.CertificateParameters.X509FindType,
                this.CertificateParameters.FindValue);

            this.RaiseServiceHostEvent(this.AppliedServiceCredentials, Service);
        }

        /// <summary>
        /// The handler is passed in as a value, so the subscriber list read at the call site is the
        /// one invoked; a null list means there are no subscribers.
        /// </summary>
        private void RaiseServiceHostEvent(EventHandler<ServiceHostEventArgs> Handler, ServiceHost serviceHost)
        {
            if (Handler == null)
                return;

            Handler(this, new ServiceHostEventArgs(serviceHost));
        }
    }

    /// <summary>
    /// Carries the host being configured to event subscribers.
    /// </summary>
    public class ServiceHostEventArgs : EventArgs
    {
        public ServiceHost ServiceHost { get; private set; }

        public ServiceHostEventArgs(ServiceHost serviceHost)
        {
            this.ServiceHost = serviceHost;
        }
    }
}
