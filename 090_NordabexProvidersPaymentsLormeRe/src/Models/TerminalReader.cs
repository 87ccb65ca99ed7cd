/*
 * Describes one terminal reader: id, label, device type, software version, IP address, serial
 * number, location and status strings.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class TerminalReader
	{
		public string id { get; set; }
		public string device_sw_version { get; set; }
		public string device_type { get; set; }
		public string ip_address { get; set; }
		public string label { get; set; }
		public string location { get; set; }
		public string serial_number { get; set; }
		public string status { get; set; }
	}
}
