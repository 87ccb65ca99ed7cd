/*
 * Plain settable data for one printer: its name, default flag, port name and description, and
 * saved name.
 */
namespace NORDABEX.UMS.SDK.Common.Utils
{
    public class Win32_Printer
    {
        public string Name { get; set; }
        public bool IsDefault { get; set; }
        public string PortName { get; set; }
        public string PortDesc { get; set; }
        public string SavedPrinterName { get; set; }
    }
}
