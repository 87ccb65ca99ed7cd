/*
 * Decodes an image held in a byte array into a frozen WPF image source for display. Empty,
 * non-array and undecodable input gives null, and conversion back is not supported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class ByteArrayImageSourceConverter : ValueConverterMarkupExtension<ByteArrayImageSourceConverter>
  {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if(!(value is byte[] imageBuffer) || imageBuffer.Length == 0) 
        return null;
      try
      {
        var stream = new MemoryStream(imageBuffer);
        var decoder = BitmapDecoder.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.Default);
        if(decoder.Frames.Count == 0)
          return null;
        // Only the first frame is used; later frames of a multi-frame image are ignored.
        ImageSource result = decoder.Frames[0];
        // Freezing makes the frame read-only and usable from threads other than the one that
        // decoded it.
        if (result.CanFreeze && !result.IsFrozen)
          result.Freeze();
        return result;
      }
      catch
      {
        // Any decode failure, such as corrupt or unsupported bytes, yields null, so the binding
        // shows no image instead of throwing.
        return null;
      }
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
