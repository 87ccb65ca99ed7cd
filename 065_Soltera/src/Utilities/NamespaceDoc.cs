namespace Soltera.Utilities
{
    /// <summary>
    /// General object and conversion utilities.
    /// </summary>
    /// <created>05/20/2010</created>
    [System.Runtime.CompilerServices.CompilerGenerated()]
    internal class NamespaceDoc
    {
    }
}
namespace Soltera.Utilities.Configuration
{
    /// <summary>
    /// Application configuration utilities.
    /// </summary>
    /// <created>05/20/2010</created>
    [System.Runtime.CompilerServices.CompilerGenerated()]
    internal class NamespaceDoc
    {
    }
}
