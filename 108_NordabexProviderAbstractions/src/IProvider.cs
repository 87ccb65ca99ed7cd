namespace Nordabex.Provider.Abstractions
{
    /// <summary>
    /// Defines the basic elements of a provider.
    /// </summary>
    public interface IProvider
    {
        /// <summary>
        /// Gets the unique provider name.
        /// </summary>
        string Name { get; }
    }
}
