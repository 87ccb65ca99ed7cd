/*
 * Looks up a localized label string by the bound resource id, turns ampersands into underscores,
 * and applies the CharacterCasing named by the converter parameter, defaulting to Normal. It is
 * one-way only and is stepped over by the debugger.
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
    ///     Resource Label With Character Casing Converter
    /// </summary>
    [DebuggerStepThrough]
    public class ResourceLabelConverter : ValueConverterMarkupExtension<ResourceLabelConverter>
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

            CharacterCasing characterCasing;
            // An empty parameter and an unparsable one both end as Normal casing; names are
            // matched case-sensitively.
            if (!string.IsNullOrEmpty(parameterValue))
                try
                {
                    characterCasing = (CharacterCasing)Enum.Parse(typeof(CharacterCasing), parameterValue);
                }
                catch
                {
                    characterCasing = CharacterCasing.Normal;
                }
            else
                characterCasing = CharacterCasing.Normal;

            var rawMessage = ResourceHolder.GetString(id);
            // A missing resource gives null, while an empty string still passes through the
            // replacement and the casing.
            if (rawMessage == null)
                return null;
            // Each '&' becomes '_', the access-key marker WPF uses, so "&Save" turns into "_Save";
            // unlike the column header converter, this step always calls ToCharacterCasing, even
            // for Normal.
            return rawMessage.Replace('&', '_').ToCharacterCasing(characterCasing, culture);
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
