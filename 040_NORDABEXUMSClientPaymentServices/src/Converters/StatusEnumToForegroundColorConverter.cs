/*
 * Maps a Status value to a text brush: OK gets white, and None, Warning, Error and any undefined
 * value get black.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using NORDABEX.UMS.Client.Presentation.Converters;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Converters
{
    public class StatusEnumToForegroundColorConverter : ValueConverterMarkupExtension<StatusEnumToForegroundColorConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed Status; a null value makes this unboxing cast throw.
            var status = (Enumerations.Status)value;

            switch (status)
            {
                case Enumerations.Status.OK:
                    return Brushes.White;

                case Enumerations.Status.None:
                case Enumerations.Status.Warning:
                case Enumerations.Status.Error:
                default:
                    return Brushes.Black;
            }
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
