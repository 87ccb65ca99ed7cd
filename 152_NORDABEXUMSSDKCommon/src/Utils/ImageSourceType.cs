namespace NORDABEX.UMS.SDK.Common.Utils
{
    /// <summary>
    /// Where an embedded image's source string comes from.
    /// </summary>
    public enum ImageSourceType
    {
        /// <summary>Base64 image data read from a file.</summary>
        File,
        /// <summary>An http(s) address that is downloaded.</summary>
        Url,
        /// <summary>Base64 image data encoded in place.</summary>
        Base64String,
        /// <summary>An image already embedded in the document.</summary>
        EmbeddedImage,
        /// <summary>A link to an image that is not embedded.</summary>
        ImageLink
    }
}
