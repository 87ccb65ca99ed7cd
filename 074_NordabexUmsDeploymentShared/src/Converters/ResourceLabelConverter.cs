/*
 * Uses the bound value as a key into the resource strings, replaces every '&' with '_', and
 * applies a casing chosen through the converter parameter. A missing key returns null. Any
 * exception from the lookup or the casing step is logged at error level through the bootstrapper
 * engine and also returns null. The conversion is one-way, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Nordabex.Ums.Deployment.Shared.Utils;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class ResourceLabelConverter : ValueConverterMarkupExtension<ResourceLabelConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var input = System.Convert.ToString(value);
            var casingParameter = System.Convert.ToString(parameter);

            CharacterCasing casing;

            // The parameter must name a CharacterCasing member such as "Upper". Enum.Parse is
            // called without ignoreCase, so "upper" fails to parse and falls back to Normal, just
            // as an empty or missing parameter does.
            if (!string.IsNullOrEmpty(casingParameter))
            {
                try
                {
                    casing = (CharacterCasing)Enum.Parse(typeof(CharacterCasing), casingParameter);
                }
                catch
                {
                    casing = CharacterCasing.Normal;
                }
            }
            else
            {
                casing = CharacterCasing.Normal;
            }


            try
            {
                var resx = Resources.ResourceManager.GetString(input);
                if (resx == null)
                    return null;

                // In WPF an underscore marks an access key, so a resource such as "&Next" becomes
                // "_Next", which a label shows as Next with N as its access key.
                return resx.Replace('&', '_').ToCharacterCasing(casing, culture);
            }
            catch (Exception ex)
            {
                // Logging here goes through the static bootstrapper model, so that model and its
                // Engine must already be set when a lookup fails.
                UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, ex.ToString());
            }

            return null;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
