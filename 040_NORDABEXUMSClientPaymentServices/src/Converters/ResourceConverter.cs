/*
 * One-way WPF value converter that uses the bound value's text as a key into the assembly's
 * resource strings and returns the matching text.
 */
using System;
using System.Globalization;
using NORDABEX.UMS.Client.Presentation.Converters;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Converters
{
    public class ResourceConverter : ValueConverterMarkupExtension<ResourceConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var resourceKey = value?.ToString();
            // A null value and a key with no resource both give an empty string rather than the
            // raw key.
            if (resourceKey is null)
                return string.Empty;

            return Properties.Resources.ResourceManager.GetString(resourceKey) ?? string.Empty;
        }

        /// <summary>
        /// Only one-way bindings are supported; converting back throws.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
