/*
 * Default configuration that returns one binding for every contract and an endpoint address built
 * from a base URL plus the relative path in the contract's WcfServicePathAttribute, if it has one.
 * Without both a binding and a base URL, CanConfigureBindingAndEndPoint is false and
 * WcfClientFactory falls back to the application's endpoint configuration. The scope and operation
 * hooks do nothing here; subclasses can override them to customize each call or each contract
 * operation.
 */
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    [DebuggerNonUserCode]
    public class WcfChannelFactoryConfiguration: IWcfChannelFactoryConfiguration
    {
        /// <summary>
        /// Leaves BaseUrl and DefaultBinding null, so CanConfigureBindingAndEndPoint is false.
        /// </summary>
        public WcfChannelFactoryConfiguration(){}
        public WcfChannelFactoryConfiguration(string baseUrl, Binding defaultBinding)
        {
            BaseUrl = baseUrl;
            DefaultBinding = defaultBinding;
        }

        public WcfChannelFactoryConfiguration(string baseUrl, Binding defaultBinding, IDataContractSurrogate surrogate)
            : this(baseUrl, defaultBinding)
        {
            Surrogate = surrogate;
        }

        public virtual Binding GetBinding<T>()
        {
            return DefaultBinding;
        }

		public virtual EndpointAddress GetEndpointAddress<T>()
		{
			return CreateRemoteAddress<T>(BaseUrl);
		}

        public virtual IDataContractSurrogate Surrogate { get; set; }

        public virtual string BaseUrl { get; private set; }

        public Binding DefaultBinding { get; private set; }

        public virtual void ConfigureOperationContextScope(OperationContextScope scope)
        {
            
        }

		/// <summary>
		/// Example: baseUrl "root" with [WcfServicePath("/Orders")] on T gives "root/Orders"; with
		/// no attribute or an empty path, the base URL is used unchanged.
		/// </summary>
		private EndpointAddress CreateRemoteAddress<T>(string baseUrl)
		{
			string relativePath = baseUrl;
			WcfServicePathAttribute pathAttribute =
				typeof (T).GetCustomAttributes(typeof (WcfServicePathAttribute), true).OfType<WcfServicePathAttribute>().
					FirstOrDefault();

			if (pathAttribute != null && !string.IsNullOrEmpty(pathAttribute.RelativePath))
			{
				relativePath = baseUrl.CombineUrl(pathAttribute.RelativePath);
			}

			return new EndpointAddress(relativePath);

		}

	    public virtual bool CanConfigureBindingAndEndPoint
	    {
		    get
		    {
			    return DefaultBinding != null && !string.IsNullOrEmpty(BaseUrl);
		    }
	    }

	    public virtual bool HasSurrogate
	    {
		    get { return (Surrogate != null); }
	    }

	  

	    public virtual void ConfigureOperation(OperationDescription o)
	    {
	        
	    }

	   
	}
}
