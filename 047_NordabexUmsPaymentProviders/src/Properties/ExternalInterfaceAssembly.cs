// Marks the payment providers' assembly as an external-interface client assembly, so
// PaymentGatewayClientManager takes in its [ExternalInterfaceProviderExport] gateway providers.
[assembly: NORDABEX.UMS.SDK.Common.ExternalInterfaces.ExternalInterfaceClientAssembly]
