// Stand-in for Interop.WIA (Windows Image Acquisition automation): the dialog, device manager, device and image
// file that WIAScanner uses. No capture device is attached here, so the dialogs fail with WIA's "no device" error.
using System.Runtime.InteropServices;

namespace WIA
{
    public enum WiaDeviceType
    {
        UnspecifiedDeviceType = 0,
        ScannerDeviceType = 1,
        CameraDeviceType = 2,
        VideoDeviceType = 3
    }

    public enum WiaImageIntent
    {
        UnspecifiedIntent = 0,
        ColorIntent = 1,
        GrayscaleIntent = 2,
        TextIntent = 4
    }

    public enum WiaImageBias
    {
        MinimizeSize = 65536,
        MaximizeQuality = 131072
    }

    public static class FormatID
    {
        public const string wiaFormatBMP = "{B96B3CAB-0728-11D3-9D7B-0000F81EF32E}";
    }

    public class Vector
    {
        private readonly object _binaryData;

        public Vector(object binaryData)
        {
            _binaryData = binaryData;
        }

        public object get_BinaryData()
        {
            return _binaryData;
        }
    }

    public class ImageFile
    {
        public Vector FileData { get; set; }
    }

    public class Device
    {
    }

    public class DeviceManagerClass
    {
    }

    public class CommonDialogClass
    {
        // WIA_S_NO_DEVICE_AVAILABLE, as WIA reports it when no device of the asked type is attached.
        private const int NoDeviceAvailable = unchecked((int)0x80210015);

        public Device ShowSelectDevice(WiaDeviceType DeviceType, bool AlwaysSelectDevice, bool CancelError)
        {
            throw new COMException("Exception from HRESULT: 0x80210015", NoDeviceAvailable);
        }

        public ImageFile ShowAcquireImage(WiaDeviceType DeviceType, WiaImageIntent Intent, WiaImageBias Bias, string FormatID, bool AlwaysSelectDevice, bool UseCommonUI, bool CancelError)
        {
            throw new COMException("Exception from HRESULT: 0x80210015", NoDeviceAvailable);
        }
    }
}
