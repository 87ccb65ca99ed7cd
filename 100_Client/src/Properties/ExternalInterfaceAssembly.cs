// Marks this assembly as an external-interface client assembly, so the SDK's client managers (AMS, work order,
// credit review, taxes) take in its [ExternalInterfaceProviderExport] providers.
[assembly: NORDABEX.UMS.SDK.Common.ExternalInterfaces.ExternalInterfaceClientAssembly]
