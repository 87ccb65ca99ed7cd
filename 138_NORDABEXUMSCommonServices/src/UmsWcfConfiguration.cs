using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Common.Services
{
    /// <summary>
    /// Default UMS configuration
    /// </summary>
    public sealed class UmsWcfConfiguration : WcfChannelFactoryConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UmsWcfConfiguration"/> class.
        /// </summary>
        public UmsWcfConfiguration() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UmsWcfConfiguration"/> class.
        /// </summary>
        /// <param name="baseUrl">The base url.</param>
        /// <param name="defaultBinding">The default binding used when requesting the Binding.</param>
        public UmsWcfConfiguration(string baseUrl, System.ServiceModel.Channels.Binding defaultBinding) : base(baseUrl, defaultBinding) { }

        /// <summary>
        /// Supplies a surrogate up front; otherwise ConfigureOperation creates one on first use.
        /// </summary>
        public UmsWcfConfiguration(string baseUrl, System.ServiceModel.Channels.Binding defaultBinding, System.Runtime.Serialization.IDataContractSurrogate surrogate) : base(baseUrl, defaultBinding, surrogate) { }

        /// <summary>
        /// Configures the operation context scope before the client call is executed.
        /// </summary>
        /// <param name="scope">The scope.</param>
        public override void ConfigureOperationContextScope(System.ServiceModel.OperationContextScope scope)
        {
            // Runs inside an active scope, so OperationContext.Current is the call being
            // configured.
            NORDABEX.UMS.Interfaces.SessionContext _ClientSessionContext = Controllers.SessionContextController.ClientSessionContext;
            // With no session set, nothing is added and the call goes out without the header.
            if (_ClientSessionContext != null)
            {
                MessageHeader<NORDABEX.UMS.Interfaces.SessionContext> contextHeader = new MessageHeader<NORDABEX.UMS.Interfaces.SessionContext>(_ClientSessionContext);

                OperationContext.Current.OutgoingMessageHeaders.Add(contextHeader.GetUntypedHeader("SessionContext", "ns"));
            }
        }

        /// <summary>
        /// Configures an operation to override the client Operation
        /// </summary>
        /// <param name="o">The o.</param>
        public override void ConfigureOperation(System.ServiceModel.Description.OperationDescription o)
        {
            // Base configuration runs first so the settings below override anything it sets.
            base.ConfigureOperation(o);

            // attach the behaviors.                                                    
            // don't add it twice
            if (o.Behaviors.Find<NORDABEX.UMS.SDK.Common.Wcf.Behaviors.DateTimeParameterOperationBehavior>() == null)
            {
                o.Behaviors.Add(new NORDABEX.UMS.SDK.Common.Wcf.Behaviors.DateTimeParameterOperationBehavior());
            }

            System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior
                = o.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>()
                as System.ServiceModel.Description.DataContractSerializerOperationBehavior;

            if (dataContractBehavior != null)
            {
                // Removes the object-count limit for large result graphs.
                dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                // The surrogate is created once, wrapping the first operation's existing
                // surrogate, and shared by all later operations.
                if (this.Surrogate == null)
                {
                    this.Surrogate = new NORDABEX.UMS.SDK.Common.Wcf.Serialization.SerializationSurrogate(dataContractBehavior.DataContractSurrogate);
                }
                dataContractBehavior.DataContractSurrogate = this.Surrogate;
            }
        }


    }
}
