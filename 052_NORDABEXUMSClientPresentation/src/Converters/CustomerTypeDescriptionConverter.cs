/*
 * Turns a customer type value into its localized display text for one-way bindings. The bound
 * value is converted to an integer and then to CustomerType, and each of the four known members is
 * looked up in ResourceHolder under its own key; ConvertBack throws.
 */
using System;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class CustomerTypeDescriptionConverter : ValueConverterMarkupExtension<CustomerTypeDescriptionConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Going through Convert.ToInt32 lets the binding supply either a boxed CustomerType or
            // a plain number.
            switch (System.Convert.ToInt32(value).ToEnum<CustomerType>())
            {
                case CustomerType.Customer:
                    return ResourceHolder.GetString("CustomerType_Customer");
                case CustomerType.ProfitOrganization:
                    return ResourceHolder.GetString("CustomerType_Profit");
                case CustomerType.NonprofitOrganization:
                    return ResourceHolder.GetString("CustomerType_NonProfit");
                case CustomerType.GovernmentOrganization:
                    return ResourceHolder.GetString("CustomerType_Government");
                // Any other value yields an empty string, so the target shows nothing rather than
                // a resource key.
                default:
                    return string.Empty;
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
