/*
 * Maps a customer type value to the icon path shown for it, using the same integer-to-CustomerType
 * step as the description converter; it is one-way only, since ConvertBack throws.
 */
using System;
using System.Globalization;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class CustomerTypeImageConverter : ValueConverterMarkupExtension<CustomerTypeImageConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (System.Convert.ToInt32(value).ToEnum<CustomerType>())
            {
                case CustomerType.Customer:
                    // Each result is a relative pack-style URI string into this assembly's
                    // Resources folder, not an ImageSource object.
                    return "/NORDABEX.UMS.Client.Presentation;component/Resources/home_32.png";
                case CustomerType.ProfitOrganization:
                    return "/NORDABEX.UMS.Client.Presentation;component/Resources/clients_32.png";
                case CustomerType.NonprofitOrganization:
                    return "/NORDABEX.UMS.Client.Presentation;component/Resources/user_32.png";
                case CustomerType.GovernmentOrganization:
                    return "/NORDABEX.UMS.Client.Presentation;component/Resources/administrator_32.png";
                // Unknown types give null, so no icon path is produced.
                default:
                    return null;
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
