namespace NORDABEX.UMS.Common.Services.Clients
{
    #region Using directives

    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;

    using NORDABEX.UMS.Common.Services.Interfaces;

    #endregion
    
/// <summary>
/// Base class for WcfChannelFactory
/// </summary>
/// <typeparam name="T">the service contract type</typeparam>
public abstract class WcfChannelFactoryBase<T> : ChannelFactory<T>, IWcfClient<T>
{
        #region Constructors
        /// <summary>
        /// The default constructor
        /// </summary>
public WcfChannelFactoryBase() 
{
}
        /// <summary>
        /// The constructor taking a binding only
        /// </summary>
        /// <param name="binding">the binding of the endpoint </param>
public WcfChannelFactoryBase(Binding binding) : base(binding) 
{
}
        /// <summary>
        /// The constructor taking an endpoint according
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section </param>
public WcfChannelFactoryBase(string endpointConfigurationName) : base(endpointConfigurationName) 
{
}
        /// <summary>
        /// The constructor taking an endpoint description
        /// </summary>
        /// <param name="endpoint">the endpoint description</param>
public WcfChannelFactoryBase(ServiceEndpoint endpoint) : base(endpoint) 
{
}
        /// <summary>
        /// The constructor taking a channel type
        /// </summary>
        /// <param name="channelType">the channel type</param>
public WcfChannelFactoryBase(Type channelType) : base(channelType) 
    {}
        /// <summary>
        /// The constructor taking an endpoint binding and remote address 
        /// </summary>
        /// <param name="binding">the binding of the endpoint</param>
        /// <param name="remoteAddress">the endpoint absolut address</param>
public WcfChannelFactoryBase(Binding binding, string remoteAddress) : base(binding, remoteAddress) 
{
}
        /// <summary>
        /// The constructor taking an endpoint binding and remote address 
        /// </summary>
        /// <param name="binding">the binding of the endpoint</param>
        /// <param name="remoteAddress">the endpoint absolut address</param>
public WcfChannelFactoryBase(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) 
{
}
        /// <summary>
        /// The constructor taking an endpoint configuration name and remote address 
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section </param>	
        /// <param name="remoteAddress">the endpoint absolut address</param>
public WcfChannelFactoryBase(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) 
{
}
        /// <summary>
        /// The constructor taking an endpoint configuration name and remote address 
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section </param>	
        /// <param name="remoteAddress">the endpoint absolut address</param>
public WcfChannelFactoryBase(string endpointConfigurationName, string remoteAddress) : this(endpointConfigurationName, new EndpointAddress(remoteAddress)) 
{
}
#endregion

#region IWcfClient Implementation
    /// <summary>
    /// Explicit interface members hand IWcfClient callers the endpoint and channel creation that
    /// the ChannelFactory base already provides, so callers can work against the interface instead
    /// of a concrete client class. The endpoint comes from whichever constructor built this
    /// factory: a config section name, a binding with an address, or an endpoint description.
    /// </summary>
    ServiceEndpoint IWcfClient<T>.Endpoint => Endpoint;
    /// <summary>
    /// Each call returns a new proxy channel for T using the factory's current endpoint. Endpoint
    /// changes, such as behaviors or credentials, must be made before the first call, because the
    /// factory opens on first channel creation and its description is fixed from then on. Callers
    /// own each channel they get and should close it, or abort it after a fault.
    /// </summary>
    T IWcfClient<T>.CreateChannel()
    {
        // Resolves to the inherited ChannelFactory method, not to this explicit member, so the
        // call does not recurse.
        return CreateChannel();
    }
#endregion
}
}
