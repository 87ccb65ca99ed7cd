using System;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    /// <summary>
    /// Creates the configuration when the attribute is read. configurationType needs a public
    /// parameterless constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, Inherited = true, AllowMultiple = false)]
    public sealed class WcfServiceConfigurationAttribute
        : Attribute
    {
        private readonly IWcfChannelFactoryConfiguration _configuration;

        /// <summary>
        /// Gets an instance of the service configuration used to create a channel factory.
        /// </summary>
        public IWcfChannelFactoryConfiguration Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Nordabex.Ums.Wcf.Infrastructure.Shared.WcfServiceConfigurationAttribute" /> class.
        /// </summary>
        /// <param name="configurationType">A type that implements <see cref="Nordabex.Ums.Wcf.Infrastructure.Shared.IWcfChannelFactoryConfiguration" />.</param>
        public WcfServiceConfigurationAttribute(Type configurationType)
        {
            var service = Activator.CreateInstance(configurationType) as IWcfChannelFactoryConfiguration;
            // A type that does not implement the interface leaves Configuration null and does not
            // throw here.
            if (service != null)
                _configuration = service;
        }


    }

    /// <summary>
    /// Relative path that is joined to the configuration's BaseUrl to form the contract's endpoint
    /// address.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, Inherited = true, AllowMultiple = false)]
    public sealed class WcfServicePathAttribute : Attribute
    {
        private readonly string _relativePath;

        public WcfServicePathAttribute(string relativePath)
        {
            _relativePath = relativePath;
        }

        public string RelativePath
        {
            get { return _relativePath; }
        }
    }
}
