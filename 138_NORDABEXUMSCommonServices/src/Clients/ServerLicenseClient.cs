namespace NORDABEX.UMS.Common.Services.Clients
{
    #region Using directives

    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    using NORDABEX.UMS.Interfaces;

    #endregion
    
/// <summary>
/// WcfChannelFactoryBase class for service interface IServerLicense
/// </summary>
public class ServerLicenseClient : WcfChannelFactoryBase<IServerLicense>
{
        #region Constructors
        /// <summary>
        /// The default constructor
        /// </summary>
public ServerLicenseClient()
{
}
        /// <summary>
        /// The constructor taking an endpoint according
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section</param>
public ServerLicenseClient(string endpointConfigurationName) : base(endpointConfigurationName)
{
}
        /// <summary>
        /// The constructor taking an endpoint configuration name and remote address 
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section</param>
        /// <param name="remoteAddress">the endpoint absolut address </param>           
public ServerLicenseClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
{
}
        /// <summary>
        /// The constructor taking an endpoint configuration name and remote address 
        /// </summary>
        /// <param name="endpointConfigurationName">the endpoint name in the config section</param>
        /// <param name="remoteAddress">the endpoint absolut address </param>           
public ServerLicenseClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
{
}
        /// <summary>
        /// The constructor taking an endpoint binding and remote address 
        /// </summary>
        /// <param name="binding">the binding of the endpoint </param>
        /// <param name="remoteAddress">the endpoint absolut address </param>           
public ServerLicenseClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
{
}
#endregion
}
}
