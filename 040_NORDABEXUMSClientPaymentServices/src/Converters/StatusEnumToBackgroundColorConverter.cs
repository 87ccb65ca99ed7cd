/*
 * Maps a Status value to a background brush: OK is green, Warning yellow, Error red, and None or
 * any other value transparent.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using NORDABEX.UMS.Client.Presentation.Converters;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Converters
{
    public class StatusEnumToBackgroundColorConverter : ValueConverterMarkupExtension<StatusEnumToBackgroundColorConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed Status; a null value makes this unboxing cast throw.
            var status = (Enumerations.Status)value;

            switch (status)
            {
                case Enumerations.Status.OK:
                    return Brushes.Green;

                case Enumerations.Status.Warning:
                    return Brushes.Yellow;

                case Enumerations.Status.Error:
                    return Brushes.Red;

                case Enumerations.Status.None:
                // Values outside the named members land here too; for example (Status)7 gives
                // Transparent.
                default:
                    return Brushes.Transparent;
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
