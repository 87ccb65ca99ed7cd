/*
 * Concrete ChannelFactory<T> that also implements IWcfChannelFactory<T>, so WcfClientFactory can
 * build and hold factories through the interface. Each constructor forwards to the matching
 * ChannelFactory<T> constructor, and the interface's Endpoint and CreateChannel map straight onto
 * the base members.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    [DebuggerNonUserCode]
	public class WcfChannelFactoryBase<T>
		: ChannelFactory<T>,
		  IWcfChannelFactory<T>
	{
		public WcfChannelFactoryBase () {}

		public WcfChannelFactoryBase (Binding binding)
			: base (binding) {}
		
		public WcfChannelFactoryBase (string endpointConfigurationName)
			: base (endpointConfigurationName) {}

		public WcfChannelFactoryBase (ServiceEndpoint endpoint)
			: base (endpoint) {}

		public WcfChannelFactoryBase (Type channelType)
			: base (channelType) {}

		public WcfChannelFactoryBase (Binding binding, string remoteAddress)
			: base (binding, remoteAddress) {}

		public WcfChannelFactoryBase (Binding binding, EndpointAddress remoteAddress)
			: base (binding, remoteAddress) {}

		public WcfChannelFactoryBase (string endpointConfigurationName, EndpointAddress remoteAddress)
			: base (endpointConfigurationName, remoteAddress) {}

		/// <summary>
		/// Wraps the string address in an EndpointAddress and reuses the overload that takes a
		/// configuration name.
		/// </summary>
		public WcfChannelFactoryBase (string endpointConfigurationName, string remoteAddress)
			: this (endpointConfigurationName, new EndpointAddress(remoteAddress)) {}

		ServiceEndpoint IWcfChannelFactory<T>.Endpoint
		{
			get
			{
				return this.Endpoint;
			}
		}

		T IWcfChannelFactory<T>.CreateChannel ()
		{
			return this.CreateChannel ();
		}
	}
}
