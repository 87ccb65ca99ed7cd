/*
 * Turns a DateTime or DateTimeOffset into relative, human-readable text with the Humanizer
 * library, in sentence case. Minimum and maximum values show a localized "never" string. A
 * positive number in the binding parameter switches Humanizer's global strategy to precision-based
 * humanizing. Other value types throw, and so does conversion back.
 */
using System;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;
using Humanizer;
using Humanizer.Configuration;
using Humanizer.DateTimeHumanizeStrategy;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class HumanizerConverter : ValueConverterMarkupExtension<HumanizerConverter>
  {
    #region Publics

    /// <inheritdoc />
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      string result;
      string sParam = System.Convert.ToString(parameter);
      if(value is DateTime d)
      {
        // The extreme values are treated as "no date" and are not humanized.
        if(d == DateTime.MinValue || d == DateTime.MaxValue)
        {
          result = ResourceHolder.GetString(@"TimePeriod.Special.Never");
        }
        else
        {
          double? precision = null;
          // Parsed with the current thread culture; for example "0.75" gives precision 0.75, while
          // null, empty or non-numeric text leaves it null.
          if(double.TryParse(sParam, out var precFromString))
            precision = precFromString;
          result = HumanizeDateTime(d, precision);
        }
        return result.Transform(To.SentenceCase);
      }

      if(value is DateTimeOffset dto)
      {
        if(dto == DateTimeOffset.MinValue || dto == DateTimeOffset.MaxValue)
        {
          result = ResourceHolder.GetString(@"TimePeriod.Special.Never");
        }
        else
        {
          double? precision = null;
          if(double.TryParse(sParam, out var precFromString))
            precision = precFromString;
          result = HumanizeDateTimeOffset(dto, precision);
        }
        return result.Transform(To.SentenceCase);
      }
      
      throw new NotImplementedException();
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
    #endregion

    #region Privates

    private string HumanizeDateTime(DateTime dateTime, double? precision)
    {
      // Sets the process-wide Configurator strategy, so it stays in effect for every later
      // Humanize call, including bindings without a parameter. Zero, negative or missing precision
      // leaves the current strategy unchanged.
      if(precision.HasValue && precision > 0)
        Configurator.DateTimeHumanizeStrategy = new PrecisionDateTimeHumanizeStrategy(precision.Value);
      // The text is relative to the current time at the moment of conversion.
      return dateTime.Humanize();
    }

    private string HumanizeDateTimeOffset(DateTimeOffset dateTimeOffset, double? precision)
    {
      // The same process-wide effect as for DateTime, applied to the DateTimeOffset strategy.
      if (precision.HasValue && precision > 0)
        Configurator.DateTimeOffsetHumanizeStrategy = new PrecisionDateTimeOffsetHumanizeStrategy(precision.Value);
      return dateTimeOffset.Humanize();
    }
    #endregion
  }
}
