// Marks the assembly holding LormeRexProvider as a provider assembly, so ProviderHelper's catalogs
// take in its [ProviderExport] parts.
[assembly: Nordabex.Provider.Abstractions.ProviderAssembly]
