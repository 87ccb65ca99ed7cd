/*
 * Fetches a localized grid column header for the bound resource id from ResourceHolder and
 * optionally recases it according to a CharacterCasing name passed as the converter parameter. It
 * is one-way only, and DebuggerStepThrough makes the debugger step over it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Controls;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    /// <summary>
    ///     ResourceColumnHeaderConverter
    /// </summary>
    [DebuggerStepThrough]
    public class ResourceColumnHeaderConverter : ValueConverterMarkupExtension<ResourceColumnHeaderConverter>
    {
        /// <summary>
        ///     Convert
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>object</returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var id = System.Convert.ToString(value);
            var parameterValue = System.Convert.ToString(parameter);

            // With no parameter, the header is returned exactly as stored, without passing through
            // ToCharacterCasing.
            if (string.IsNullOrEmpty(parameterValue))
                return ResourceHolder.GetGridHeaders(id);

            CharacterCasing characterCasing;
            try
            {
                // Enum.Parse is case-sensitive here, so "Upper" works but "upper" does not;
                // numeric strings also parse.
                characterCasing = (CharacterCasing)Enum.Parse(typeof(CharacterCasing), parameterValue);
            }
            catch
            {
                // An unknown casing name falls back to Normal rather than failing the binding.
                characterCasing = CharacterCasing.Normal;
            }

            return ResourceHolder.GetGridHeaders(id).ToCharacterCasing(characterCasing, culture);
        }

        /// <summary>
        ///     Not implemented
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>Exception</returns>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
