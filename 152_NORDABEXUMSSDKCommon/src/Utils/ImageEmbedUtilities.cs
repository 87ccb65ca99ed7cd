/*
 * Converts images between WPF BitmapImage objects and base64 or URL source strings, and keeps
 * image metadata in NORDABEXEmbeddedImageSource. That metadata round-trips through XAML:
 * CreateSourceXElement writes it and CreateSourceFromXElement reads it back. Image ids carry one
 * of two prefixes, which ToggleIdPrefix swaps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.SDK.Common.Utils {
    /// <summary>
    /// XamlWriter turns these properties into attributes, so each name must match an attribute read
    /// in CreateSourceFromXElement.
    /// </summary>
    public class NORDABEXEmbeddedImageSource {
        public double ImageWidth { get; set; } 
        public double ImageHeight { get; set; }
        public string SourceId { get; set; }
        public string SourceString { get; set; }
        public string AlternateText { get; set; }
        public string MimeType { get; set; }
        public ImageSourceType SourceType { get; set; }
    }
    public static class ImageEmbedUtilities {
        /// <summary>
        /// The prefixes are mutable statics, so CreateImageId and ToggleIdPrefix use whatever
        /// values they hold at call time.
        /// </summary>
        public static string EmbeddedImagePrefix = "EmbeddedImage_";
        public static string EmbeddedContainerPrefix = "EmbeddedContainer_";
        public static string CIDSourceFormat = "cid:{0}";
        /// <summary>
        /// Returns null for blank input. Otherwise the image is set up between BeginInit and
        /// EndInit from a base64 File payload or from bytes downloaded from a Url. mimeType comes
        /// from the payload or from the response ContentType.
        /// </summary>
        public static BitmapImage CreateBitmapImageFromSource(ImageSourceType sourceType, string source, out string mimeType) {
            mimeType = string.Empty;
            if (string.IsNullOrWhiteSpace(source))
                return null;

            var result = new BitmapImage();
            result.BeginInit();

            switch (sourceType) {
                case ImageSourceType.File:
                    mimeType = source.GetMimeTypeFromBase64String();
                    result.StreamSource = new MemoryStream(Convert.FromBase64String(source));
                    break;
                case ImageSourceType.Url:
                    var stream = new MemoryStream();
                    var response = (HttpWebResponse)WebRequest.CreateHttp(source).GetResponse();
                    using (var resposeStream = response.GetResponseStream()) {
                        resposeStream.CopyTo(stream);
                    }
                    mimeType = response.ContentType;
                    // The response was copied fully into memory, so it is rewound to position 0
                    // for the bitmap to decode from the start.
                    stream.Seek(0, SeekOrigin.Begin);
                    result.StreamSource = stream;
                    break;
                default:
                    break;
            }
            result.EndInit();
            return result;
        }

        /// <summary>
        /// Always re-encodes as JPEG, so the base64 result is JPEG whatever the source format was,
        /// and it fits the File branch above.
        /// </summary>
        public static String CreateSourceFromBitmapImage(BitmapImage image) {            
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (MemoryStream memoryStream = new MemoryStream()) {
                encoder.Save(memoryStream);
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }


        /// <summary>
        /// Example: EmbeddedImage_ followed by the 32 hex digits of a new Guid with its hyphens
        /// removed.
        /// </summary>
        public static string CreateImageId() {
            return $"{EmbeddedImagePrefix}{Guid.NewGuid().ToString().Replace("-", string.Empty)}";
        }

        /// <summary>
        /// The container prefix is checked first: EmbeddedContainer_x becomes EmbeddedImage_x, and
        /// EmbeddedImage_x becomes EmbeddedContainer_x. Blank or unprefixed ids come back
        /// unchanged, and Replace swaps every occurrence.
        /// </summary>
        public static string ToggleIdPrefix(string id) {
            return string.IsNullOrWhiteSpace(id)
                ? id
                : id.Contains(EmbeddedContainerPrefix)
                ? id.Replace(EmbeddedContainerPrefix, EmbeddedImagePrefix)
                : id.Contains(EmbeddedImagePrefix)
                ? id.Replace(EmbeddedImagePrefix, EmbeddedContainerPrefix)
                : id;
        }

        public static XElement CreateSourceXElement(NORDABEXEmbeddedImageSource embeddedImageSource) {
            return XElement.Parse(System.Windows.Markup.XamlWriter.Save(embeddedImageSource));
        }
        
        public static NORDABEXEmbeddedImageSource CreateSourceFromXElement(XElement sourceXElement)
        {
            // Only the local name is compared, so the XAML namespace on the element does not
            // matter; a null element also returns null.
            if (sourceXElement?.Name?.LocalName?.Equals("NORDABEXEmbeddedImageSource")!=true)
                return null;
            // Missing or unparsable sizes become double.MinValue and missing strings become empty,
            // but a missing or unknown SourceType makes Enum.Parse throw.
            var result = new NORDABEXEmbeddedImageSource() {
                ImageWidth = double.TryParse(sourceXElement.Attribute("ImageWidth")?.Value ?? string.Empty, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double r) ? r : double.MinValue,
                ImageHeight = double.TryParse(sourceXElement.Attribute("ImageHeight")?.Value ?? string.Empty, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out r) ? r : double.MinValue,
                SourceId = sourceXElement.Attribute("SourceId")?.Value ?? string.Empty,
                SourceString = sourceXElement.Attribute("SourceString")?.Value ?? string.Empty,
                AlternateText = sourceXElement.Attribute("AlternateText")?.Value ?? string.Empty,
                SourceType = (ImageSourceType)Enum.Parse(typeof(ImageSourceType), sourceXElement?.Attribute("SourceType")?.Value ?? string.Empty),
                MimeType = sourceXElement.Attribute("MimeType")?.Value ?? string.Empty
            };

            return result;

        }

        public static NORDABEXEmbeddedImageSource CreateImageSource(ImageSourceType sourceType, double width, double height, string sourceId, string source, string alternateText, string mimeType) {
            return new NORDABEXEmbeddedImageSource
            {
                ImageWidth = width,
                ImageHeight = height,
                SourceId = sourceId,
                SourceString = source,
                AlternateText = alternateText,
                SourceType = sourceType,
                MimeType = mimeType
            };
        }

        /// <summary>
        /// An absolute, well-formed URI counts as Url; anything else, such as base64 text, is
        /// treated as File.
        /// </summary>
        public static ImageSourceType GetSourceTypeFromSource(string source) {
            return Uri.IsWellFormedUriString(source, UriKind.Absolute)
                ? ImageSourceType.Url
                : ImageSourceType.File;
        }
    }
}
