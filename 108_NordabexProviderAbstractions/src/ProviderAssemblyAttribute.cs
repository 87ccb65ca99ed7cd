using System;

namespace Nordabex.Provider.Abstractions
{
    /// <summary>
    /// Identifies the assembly as a plugin provider assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = true)]
    public class ProviderAssemblyAttribute : Attribute
    {
    }
}
