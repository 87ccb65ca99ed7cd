/*
 * Scans one image from a WIA scanner and returns it as a System.Drawing.Image. CaptureDocument
 * creates the WIA device manager and common dialog, asks the user to pick a scanner and acquires a
 * BMP. It then clears all three fields so nothing carries over to the next call.
 */
using System;
using System.Windows.Forms;
using WIA;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.Documents.Image_Capture
{
    public class WIAScanner : IImageProvider, IDocumentProvider
    {
        private CommonDialogClass objCommonDialog;
        private DeviceManagerClass objDeviceManager;
        private Device objDevice;

        public System.Drawing.Image CaptureDocument()
        {
            try
            {
                objDeviceManager = new DeviceManagerClass();
                objCommonDialog = new CommonDialogClass();

                // This must run after objCommonDialog is assigned, because SelectDevice calls
                // through it.
                SelectDevice();
                ImageFile ifile = objCommonDialog.ShowAcquireImage(WiaDeviceType.ScannerDeviceType, WiaImageIntent.ColorIntent, WiaImageBias.MinimizeSize, FormatID.wiaFormatBMP, false, false, false);
                // A null ImageFile from the acquire dialog is passed on as a null result.
                if (ifile == null)
                    return null;
                else
                    return System.Drawing.Image.FromStream(new System.IO.MemoryStream((byte[])ifile.FileData.get_BinaryData()));
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Only these two HRESULT message texts produce a message box. Any other
                // COMException shows nothing, and the method returns null.
                if (ex.Message.Equals("Exception from HRESULT: 0x80210015"))
                    MessageBox.Show("No compatible capture devices detected.");
                else if (ex.Message.Equals("Exception from HRESULT: 0x80210003"))
                    MessageBox.Show("Please make sure the scanner is loaded.");
            }
            finally
            {
                objCommonDialog = null;
                objDeviceManager = null;
                objDevice = null;
            }

            return null;
        }

        public void SelectDevice()
        {
            objDevice = objCommonDialog.ShowSelectDevice(WiaDeviceType.ScannerDeviceType, false, false);
        }

        public void SaveImage()
        {
        }

        public void CropImage()
        {
        }

        public void SaveDevicePreference()
        {
        }

        public void SaveImageFormatPreference()
        {
        }
    }
}
