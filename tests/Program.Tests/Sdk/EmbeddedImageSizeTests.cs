using System.Globalization;
using System.Threading;
using System.Xml.Linq;
using NORDABEX.UMS.SDK.Common.Utils;
using Xunit;

namespace Program.Tests.Sdk
{
    public class EmbeddedImageSizeTests
    {
        // A note's embedded image is saved as XAML (sizes in invariant form) and read back on a
        // German client with its size unchanged.
        [Fact]
        public void SavedSizeReadsBackUnderCommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var source = ImageEmbedUtilities.CreateSourceFromXElement(XElement.Parse(
                    "<NORDABEXEmbeddedImageSource ImageWidth=\"12.5\" ImageHeight=\"40\" SourceType=\"File\" />"));
                Assert.Equal(12.5, source.ImageWidth);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
