/*
 * One-way converter that looks up resource text for a bound value, optionally prefixing the key
 * with the converter parameter and an underscore.
 */
using System;
using System.Globalization;
using NORDABEX.UMS.Client.Presentation.Converters;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Converters
{
    internal class StatusToResourceConverter : ValueConverterMarkupExtension<StatusToResourceConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var resourceKey = value?.ToString();
            var keyPrefix = parameter?.ToString();

            if (resourceKey is null)
                return string.Empty;

            // A non-empty parameter forms the key prefix_value; for example value Warning with
            // parameter Status looks up Status_Warning.
            if (!string.IsNullOrEmpty(keyPrefix))
                resourceKey = $"{keyPrefix}_{resourceKey}";

            // When no resource matches, the value's own text is shown, unlike ResourceConverter,
            // which returns an empty string.
            return Properties.Resources.ResourceManager.GetString(resourceKey) ?? value.ToString();
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
