using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.Utils
{
    /// <summary>
    /// Painting the framework's owner-drawn items need that Windows Forms keeps to itself: a
    /// background image laid out in a rectangle as a control lays out its own.
    /// </summary>
    public static class ControlPaint
    {
        /// <summary>
        /// Fills clipRect with the back colour and draws the image laid out within bounds.
        /// </summary>
        public static void DrawBackgroundImage(Graphics g, Image backgroundImage, Color backColor, ImageLayout backgroundImageLayout, Rectangle bounds, Rectangle clipRect)
        {
            if (backgroundImageLayout == ImageLayout.Tile)
            {
                using (TextureBrush textureBrush = new TextureBrush(backgroundImage, WrapMode.Tile))
                {
                    textureBrush.TranslateTransform(bounds.X, bounds.Y);
                    g.FillRectangle(textureBrush, clipRect);
                }
                return;
            }

            Rectangle imageRectangle = CalculateBackgroundImageRectangle(bounds, backgroundImage, backgroundImageLayout);
            using (SolidBrush brush = new SolidBrush(backColor))
            {
                g.FillRectangle(brush, clipRect);
            }

            if (clipRect.Contains(imageRectangle))
            {
                using (ImageAttributes imageAttrib = new ImageAttributes())
                {
                    imageAttrib.SetWrapMode(WrapMode.TileFlipXY);
                    g.DrawImage(backgroundImage, imageRectangle, 0, 0, backgroundImage.Width, backgroundImage.Height, GraphicsUnit.Pixel, imageAttrib);
                }
            }
            else if (backgroundImageLayout == ImageLayout.Stretch || backgroundImageLayout == ImageLayout.Zoom)
            {
                imageRectangle.Intersect(clipRect);
                g.DrawImage(backgroundImage, imageRectangle);
            }
            else
            {
                // Only the part of the image inside the clip is drawn, unscaled.
                Rectangle imageRect = imageRectangle;
                imageRect.Intersect(clipRect);
                g.DrawImage(backgroundImage, imageRect, imageRect.X - imageRectangle.X, imageRect.Y - imageRectangle.Y, imageRect.Width, imageRect.Height, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Where the image goes within bounds for the layout.
        /// </summary>
        private static Rectangle CalculateBackgroundImageRectangle(Rectangle bounds, Image backgroundImage, ImageLayout imageLayout)
        {
            Rectangle result = bounds;
            switch (imageLayout)
            {
                case ImageLayout.None:
                    result.Size = backgroundImage.Size;
                    break;
                case ImageLayout.Center:
                    result.Size = backgroundImage.Size;
                    if (bounds.Width > result.Width)
                        result.X += (bounds.Width - result.Width) / 2;
                    if (bounds.Height > result.Height)
                        result.Y += (bounds.Height - result.Height) / 2;
                    break;
                case ImageLayout.Zoom:
                    float xRatio = (float)bounds.Width / backgroundImage.Width;
                    float yRatio = (float)bounds.Height / backgroundImage.Height;
                    if (xRatio < yRatio)
                    {
                        result.Height = (int)(backgroundImage.Height * xRatio + .5);
                        result.Y += (bounds.Height - result.Height) / 2;
                    }
                    else
                    {
                        result.Width = (int)(backgroundImage.Width * yRatio + .5);
                        result.X += (bounds.Width - result.Width) / 2;
                    }
                    break;
            }
            return result;
        }
    }

    /// <summary>
    /// Rectangle arithmetic for laying out owner-drawn items.
    /// </summary>
    public static class LayoutUtils
    {
        /// <summary>
        /// The rectangle less the padding on each side.
        /// </summary>
        public static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width -= padding.Horizontal;
            rect.Height -= padding.Vertical;
            return rect;
        }

        /// <summary>
        /// The rectangle mirrored within withinBounds, for right-to-left layout.
        /// </summary>
        public static Rectangle RTLTranslate(Rectangle bounds, Rectangle withinBounds)
        {
            bounds.X = withinBounds.Width - bounds.Right;
            return bounds;
        }
    }
}
