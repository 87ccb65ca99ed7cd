/*
 * Produces a Rect anchored at the origin and sized to a bound ImageSource's Width and Height, for
 * one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class ImageBoundsConverter : ValueConverterMarkupExtension<ImageBoundsConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var imageSource = value as ImageSource;
            // A non-image value, or a width or height under 0.001, gives a 1 by 1 rectangle so the
            // result is never empty; an image 200 by 100 gives Rect(0, 0, 200, 100).
            if (imageSource == null || imageSource.Width < 0.001 || imageSource.Height < 0.001)
                return new Rect(0, 0, 1.0, 1.0);
            else
                return new Rect(0, 0, imageSource.Width, imageSource.Height);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
