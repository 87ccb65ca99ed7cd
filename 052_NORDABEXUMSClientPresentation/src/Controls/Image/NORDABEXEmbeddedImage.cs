/*
 * Wraps an Image control with metadata recording how its bitmap was produced: source kind, source
 * string and MIME type. Factory methods funnel into CreateFromBitmapImage. Bitmap decoding and id
 * generation are delegated to ImageEmbedUtilities. Each factory returns null when its input is
 * missing, blank or unusable.
 */
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace NORDABEX.UMS.Client.Presentation.Controls.Image 
{
    public class NORDABEXEmbeddedImage : System.Windows.Controls.Image
    {
        public string MimeType { get; set; }

        public string SourceString { get; set; }

        public ImageSourceType SourceType { get; set; }

        /// <summary>
        /// Returns null for a null bitmap. Otherwise it copies the bitmap's Height and Width onto
        /// the control, so the image starts at its natural size.
        /// </summary>
        public static NORDABEXEmbeddedImage CreateFromBitmapImage(BitmapImage bmp, ImageSourceType sourceType, string source, string mimeType, string imageId)
        {
            if (bmp == null)
                return null;

            return new NORDABEXEmbeddedImage
            {
                Source = bmp,
                Height = bmp.Height,
                Width = bmp.Width,
                Name = imageId,
                SourceType = sourceType,
                SourceString = source,
                MimeType = mimeType
            };
        }

        /// <summary>
        /// A blank source returns null without calling the utilities. A blank or null imageId is
        /// replaced by a freshly generated id, while a given one is kept as the Name.
        /// </summary>
        public static NORDABEXEmbeddedImage CreateFromSource(ImageSourceType sourceType, string source, string imageId = null) 
        {
            if (string.IsNullOrWhiteSpace(source))
                return null;

            // The MIME type comes back through the out parameter and is stored on the new image.
            // If the utility returns no bitmap, CreateFromBitmapImage yields null.
            return CreateFromBitmapImage(ImageEmbedUtilities.CreateBitmapImageFromSource(sourceType,
                    source, out var mimeType), sourceType, source, mimeType,
                    string.IsNullOrWhiteSpace(imageId) ? ImageEmbedUtilities.CreateImageId() : imageId);
        }

        public static NORDABEXEmbeddedImage CreateFromNordabexEmbeddedImageSource(NORDABEXEmbeddedImageSource imageSource)
        {
            if (imageSource == null)
                return null;

            return CreateFromSource(imageSource.SourceType, imageSource.SourceString, imageSource.SourceId);
        }

        /// <summary>
        /// Accepts only an Image whose Source is a BitmapImage. It re-encodes that bitmap to a
        /// string and rejects results with no detectable MIME type. It then builds a new image from
        /// that string as Base64String with a generated id.
        /// </summary>
        public static NORDABEXEmbeddedImage CreateFromUntrackedImage(System.Windows.Controls.Image image)
        {
            if (!(image?.Source is BitmapImage))
                return null;

            string encoded = ImageEmbedUtilities.CreateSourceFromBitmapImage(image.Source as BitmapImage);
            if (string.IsNullOrWhiteSpace(encoded?.GetMimeTypeFromBase64String()))
                return null;

            return CreateFromSource(ImageSourceType.Base64String, encoded);
        }
    }
}
