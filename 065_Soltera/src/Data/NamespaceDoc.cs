namespace Soltera.Data
{
    /// <summary>
    /// Data values and types used for communicating with Soltera web services.
    /// </summary>
    /// <created>05/20/2010</created>
    [System.Runtime.CompilerServices.CompilerGenerated()]
    internal class NamespaceDoc
    {
    }
}
