/*
 * Adds device selection, saving, cropping and preference storage to document capture.
 */
namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.Documents.Image_Capture
{
	public interface IImageProvider : IDocumentProvider
	{
		void SelectDevice();

		void SaveImage();

		void CropImage();

		void SaveDevicePreference();

		void SaveImageFormatPreference();
	}
}
