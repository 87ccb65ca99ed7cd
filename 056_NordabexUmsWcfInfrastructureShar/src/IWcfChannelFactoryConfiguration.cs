/*
 * Supplies the binding and address for each contract, plus hooks that WcfClientFactory calls when
 * it builds a factory and around each call.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.Serialization;
using System.ServiceModel.Description;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    public interface IWcfChannelFactoryConfiguration
	{
		Binding GetBinding<T>();
		EndpointAddress GetEndpointAddress<T>();

        IDataContractSurrogate Surrogate { get; }
		void ConfigureOperationContextScope(OperationContextScope scope);

		/// <summary>
		/// WcfClientFactory calls GetBinding and GetEndpointAddress only when this is true.
		/// </summary>
		bool CanConfigureBindingAndEndPoint { get; }
        bool HasSurrogate { get; }
        
        void ConfigureOperation(OperationDescription o);

	}
}
