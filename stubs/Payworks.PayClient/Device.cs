// Stand-in for the Payworks PayClient library (not served): a card reader as the reader list shows
// it, by name, kind and connection.
namespace Payworks.PayClient.Core
{
    /// <summary>The kind of a card reader.</summary>
    public enum DeviceType
    {
    }

    /// <summary>How a card reader is connected.</summary>
    public enum DeviceComlink
    {
    }
}

namespace Payworks.PayClient.Devices
{
    using Payworks.PayClient.Core;

    /// <summary>A card reader.</summary>
    public class Device
    {
        public string Name { get; }

        public DeviceType Type { get; }

        public DeviceComlink Comlink { get; }
    }
}
