/*
 * Builds a localized, formatted message from a multi binding. The first value is a resource id
 * whose text from ResourceHolder serves as the format string, and each later value becomes a
 * string argument. Any failure is published through Publisher and yields null; ConvertBack throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    /// <summary>
    ///     Resource Label With String Format Converter
    /// </summary>
    public class ResourceLabelWithStringFormatConverter : ValueMultiConverterMarkupExtension<ResourceLabelWithStringFormatConverter>
    {
        /// <summary>
        ///     Convert
        /// </summary>
        /// <param name="values">values</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>object</returns>
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An array with fewer than two entries gives null without any lookup.
            if (values != null && values.Length < 2)
                return null;
            try
            {
                var id = System.Convert.ToString(values[0]);
                var parameters = new List<string>();
                // Arguments are converted to strings first, so {0} refers to the second bound
                // value, and numeric format specifiers such as {0:N2} have no effect.
                for (var i = 1; i < values.Length; i++)
                    parameters.Add(System.Convert.ToString(values[i]));
                var msg = ResourceHolder.GetString(id);
                var args = parameters.ToArray();
                // A null resource text, or a format item beyond the argument count, throws here
                // and lands in the catch.
                return string.Format(msg, args);
            }
            catch (Exception ex)
            {
                // The exception is published before null is returned, so the binding shows
                // nothing.
                Publisher.Publish(ex);
                return null;
            }
        }

        /// <summary>
        ///     Not implemented
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetTypes">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>Exception</returns>
        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
