/*
 * Converts an ImageSource into a Rect at the origin with the image's width and height. The
 * conversion is one-way, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class ImageBoundsConverter : ValueConverterMarkupExtension<ImageBoundsConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-image value, or any size below 0.001 in either direction, falls back
            // to the unit Rect(0,0,1,1) rather than a zero-sized one; for example, an image 0 wide
            // and 50 high yields Rect(0,0,1,1).
            if (value is not ImageSource image || image.Width < 0.001 || image.Height < 0.001)
                return new Rect(0, 0, 1, 1);

            return new Rect(0, 0, image.Width, image.Height);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
