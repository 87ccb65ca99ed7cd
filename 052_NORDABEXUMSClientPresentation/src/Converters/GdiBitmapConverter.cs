/*
 * Converts a System.Drawing bitmap to a WPF image source through the ToBitmapSource extension; any
 * other value, including null, becomes null, and conversion back is not supported.
 */
using System;
using System.Globalization;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class GdiBitmapConverter : ValueConverterMarkupExtension<GdiBitmapConverter>
  {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return !(value is System.Drawing.Bitmap bmp) ? null : bmp.ToBitmapSource();
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
