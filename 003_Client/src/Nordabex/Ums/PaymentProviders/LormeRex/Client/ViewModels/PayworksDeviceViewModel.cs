/*
 * Wraps a Payworks device for binding and reads its name, type and comlink straight through, plus
 * a combined display string.
 */
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.ViewModels;
using Payworks.PayClient.Core;
using Payworks.PayClient.Devices;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.ViewModels
{
	public class PayworksDeviceViewModel : ViewModelBase
	{
		internal Device Device { get; }

		public PayworksDeviceViewModel(Device device)
		{
			Device = device;
		}

		public string Name => Device.Name;
		public DeviceType Type => Device.Type;
		public DeviceComlink Comlink => Device.Comlink;
		public string DisplayName => $"{Name} - {Type} ({Comlink})";
	}
}
