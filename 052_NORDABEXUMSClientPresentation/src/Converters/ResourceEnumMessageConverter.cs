/*
 * Turns a ClientExceptionName value, or its name as text, into the matching localized message from
 * ResourceHolder; one-way only.
 */
using System;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class ResourceEnumMessageConverter : ValueConverterMarkupExtension<ResourceEnumMessageConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An actual enum value skips string parsing.
            if (value is ClientExceptionName)
                return ResourceHolder.GetMessage((ClientExceptionName)value);
            var enumValue = System.Convert.ToString(value);
            if (string.IsNullOrEmpty(enumValue))
                return null;
            // Parsing is case-sensitive, and an unknown name makes Enum.Parse throw
            // ArgumentException, which is not caught here.
            return ResourceHolder.GetMessage((ClientExceptionName)Enum.Parse(typeof(ClientExceptionName), enumValue));
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
