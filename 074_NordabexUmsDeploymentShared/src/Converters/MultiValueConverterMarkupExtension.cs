/*
 * Serves as the base for multi-value converters that XAML can use directly as markup extensions.
 * ProvideValue lazily creates one T and returns it every time it is called. The static field is
 * separate for each closed type T, so every concrete converter type gets its own single shared
 * instance. Because that instance is shared across every binding that uses it, a converter should
 * hold no per-binding state.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public abstract class MultiValueConverterMarkupExtension<T> : MarkupExtension, IMultiValueConverter where T : class, IMultiValueConverter, new()
    {
        private static T _converter;

        public abstract object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture);
        public abstract object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture);

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The instance created by the XAML parser acts only as a factory. The converter it
            // returns is a separate T, so any properties set on the extension in XAML would not
            // reach it.
            if (_converter == null)
            {
                _converter = new T();
            }

            return _converter;
        }
    }
}
