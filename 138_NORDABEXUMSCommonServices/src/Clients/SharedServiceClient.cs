namespace NORDABEX.UMS.Common.Services.Clients
{
    #region Using directives

    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    using NORDABEX.UMS.Interfaces;

    #endregion
    
/// <summary>
/// WcfChannelFactoryBase class for service interface ISharedService
/// </summary>
public class SharedServiceClient : WcfChannelFactoryBase<ISharedService>
{
        #region Constructors
        /// <summary>
        /// The default constructor
        /// </summary>
public SharedServiceClient()
{
}
        /// <summary>
        /// The constructor taking an endpoint according
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section</param>
public SharedServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
{
}
        /// <summary>
        /// The constructor taking an endpoint configuration name and remote address 
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section</param>
        /// <param name="remoteAddress">the endpoint absolut address </param>           
public SharedServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
{
}
        /// <summary>
        /// The constructor taking an endpoint configuration name and remote address 
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section</param>
        /// <param name="remoteAddress">the endpoint absolut address </param>           
public SharedServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
{
}
        /// <summary>
        /// The constructor taking an endpoint binding and remote address 
        /// </summary>
        /// <param name="binding">the binding of the endpoint </param>
        /// <param name="remoteAddress">the endpoint absolut address </param>           
public SharedServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
{
}
#endregion
}
}
