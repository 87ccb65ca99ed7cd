/*
 * Shows a boolean as localized yes/no text and turns that text back into a bool. Both strings are
 * read once from the resource holder when the type is initialized.
 */
using System;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public sealed class BooleanToYesNoConverter : ValueConverterMarkupExtension<BooleanToYesNoConverter>
  {
    #region Fields

    /// <summary>
    /// Static readonly fields, so both Convert and ConvertBack compare against values cached for
    /// the life of the process.
    /// </summary>
    private static readonly string _yesString = ResourceHolder.GetString(@"YesString");
    private static readonly string _noString  = ResourceHolder.GetString(@"NoString");

    #endregion

    #region Properties

    public static string YesString => _yesString;

    public static string NoString => _noString;

    #endregion

    #region Publics

    /// <inheritdoc />
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if(value == null)
        return NoString;
      bool boolValue = false;
      // bool.TryParse accepts only "True" or "False" text, in any letter case, so a value such as
      // the integer 1 shows as No.
      bool.TryParse(value.ToString(), out boolValue);
      return boolValue ? YesString : NoString;
    }

    /// <inheritdoc />
    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if(value == null)
        return false;
      // An exact, case-sensitive comparison: any text other than the cached yes string maps to
      // false.
      if(value.ToString().Equals(YesString))
        return true;
      return false;
    }

    #endregion
  }
}
