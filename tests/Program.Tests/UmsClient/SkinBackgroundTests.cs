using System.Drawing;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Native;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class SkinBackgroundTests
    {
        // A skinned container whose background is a path gradient paints with the painter the
        // skin makes for it, which has no surround colours set.
        [Fact]
        public void PathGradientBackgroundPaintsWithoutSurroundColours()
        {
            var painter = BackgroundPainter.Create(ContainerBackground.PathGradient);

            using (var bitmap = new Bitmap(20, 10))
            using (var g = Graphics.FromImage(bitmap))
            {
                painter.Paint(g, new Rectangle(0, 0, 20, 10), null);
                painter.CreateBrush(new Rectangle(0, 0, 20, 10)).Dispose();
            }
        }
    }
}
