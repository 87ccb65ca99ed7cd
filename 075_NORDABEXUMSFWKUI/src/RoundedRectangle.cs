namespace NORDABEX.UMS.FWK.UI
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    /// <summary>
    /// Utility class for creating a rounded rectange.
    /// </summary>
    public abstract class RoundedRectangle
    {
        /// <summary>
        /// An enumeration indicating which of the rectangle sides are rounded
        /// and which are square.
        /// </summary>
        public enum RectangleCorners
        {
            /// <summary>
            /// Flag values: combine with | to round any subset, e.g. TopLeft | BottomRight is 9.
            /// </summary>
            None = 0,
            TopLeft = 1,
            TopRight = 1 << 1,
            BottomLeft = 1 << 2,
            BottomRight = 1 << 3,
            All = TopLeft | TopRight | BottomLeft | BottomRight
        }

        /// <summary>
        /// Create a new rounded rectangle.
        /// </summary>
        /// <param name="x">The x-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="y">The y-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        /// <param name="radius">The radius of the rounded corners.</param>
        /// <param name="corners">The corners which are to be rounded.</param>
        /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
        {
            float r = Convert.ToSingle(radius);
            // One is taken off width and height so the outline lies on the last pixel inside the
            // bounds; width 100 at x 10 gives a right side of 109.
            float w = Convert.ToSingle(width) - 1;
            float h = Convert.ToSingle(height) - 1;
            float rightSide = x + w;
            float bottomSide = y + h;
            // Arc offsets use the radius; e.g. x 10, width 100, radius 5 gives leftArc 15,
            // rightArc 104, diameter 10 and rightDiameterArc 99.
            float rightArc = rightSide - radius;
            float bottomArc = bottomSide - radius;
            float leftArc = x + radius;
            float topArc = y + radius;
            float diameter = radius * 2.0F;
            float rightDiameterArc = rightSide - diameter;
            float bottomDiameterArc = bottomSide - diameter;

            GraphicsPath path = new GraphicsPath();
            // Edges are added clockwise from the top-left corner. Each unrounded corner draws two
            // straight segments to and from the true corner, so the edge lines that follow always
            // start at the arc offsets.
            path.StartFigure();
            if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
            {
                // Each arc's bounding box is diameter by diameter, sweeping 90 degrees; GDI+
                // angles run clockwise from the positive x axis, so 180 starts on the left and 270
                // on top.
                path.AddArc(x, y, diameter, diameter, 180, 90);
            }
            else
            {
                path.AddLine(x, topArc, x, y);
                path.AddLine(x, y, leftArc, y);
            }
            // When the corner is rounded, AddArc ends at (leftArc, y) and this line continues from
            // there; GDI+ joins any gap with a straight segment.
            path.AddLine(leftArc, y, rightArc, y);
            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
            {
                path.AddArc(rightDiameterArc, y, diameter, diameter, 270, 90);
            }
            else
            {
                path.AddLine(rightArc, y, rightSide, y);
                path.AddLine(rightSide, y, rightSide, topArc);
            }
            path.AddLine(rightSide, topArc, rightSide, bottomArc);
            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
            {
                path.AddArc(rightDiameterArc, bottomDiameterArc, diameter, diameter, 0, 90);
            }
            else
            {
                path.AddLine(rightSide, bottomArc, rightSide, bottomSide);
                path.AddLine(rightSide, bottomSide, rightArc, bottomSide);
            }
            path.AddLine(rightArc, bottomSide, leftArc, bottomSide);
            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
            {
                path.AddArc(x, bottomDiameterArc, diameter, diameter, 90, 90);
            }
            else
            {
                path.AddLine(leftArc, bottomSide, x, bottomSide);
                path.AddLine(x, bottomSide, x, bottomArc);
            }
            path.AddLine(x, bottomArc, x, topArc);
            // Closing the figure joins the final left edge back to the starting point.
            path.CloseFigure();

            // GraphicsPath is IDisposable; the caller owns the returned path and should dispose
            // it.
            return path;
        }

        /// <summary>
        /// Create a new rounded rectangle.
        /// </summary>
        /// <param name="rect">The rectangle which forms the basis of the new rounded rectangle.</param>
        /// <param name="radius">The radius of the rounded corners.</param>
        /// <param name="c">The corners which are to be rounded.</param>
        /// <returns></returns>
        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c) {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
        }
        /// <summary>
        /// Create a new rounded rectangle.
        /// </summary>
        /// <param name="x">The x-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="y">The y-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        /// <param name="radius">The radius of the rounded corners.</param>
        /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height, int radius) {
            return Create(x, y, width, height, radius, RectangleCorners.All);
        }

        /// <summary>
        /// Create a new rounded rectangle.
        /// </summary>
        /// <param name="rect">The rectangle which forms the basis of the new rounded rectangle.</param>
        /// <param name="radius">The radius of the rounded corners.</param>
        /// <returns></returns>
        public static GraphicsPath Create(Rectangle rect, int radius) {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
        }

        /// <summary>
        /// Create a new rounded rectangle with the default rounding radius. The
        /// default radius is 5 pixels.
        /// </summary>
        /// <param name="x">The x-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="y">The y-coordinate of the upper left corner of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        /// <returns></returns>
        public static GraphicsPath Create(int x, int y, int width, int height) {
            return Create(x, y, width, height, 5);
        }

        /// <summary>
        /// Create a new rounded rectangle with the default rounding radius. The
        /// default radius is 5 pixels.
        /// </summary>
        /// <param name="rect">The rectangle which forms the basis of the new rounded rectangle.</param>
        /// <returns></returns>
        public static GraphicsPath Create(Rectangle rect) {
            return Create(rect.X, rect.Y, rect.Width, rect.Height);
        }
    }
}
