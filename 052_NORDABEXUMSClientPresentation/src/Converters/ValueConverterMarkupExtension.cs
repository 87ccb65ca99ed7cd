using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    /// <summary>
    /// Base for value converters that XAML can name directly as a markup extension. One shared
    /// instance of T per converter type is created on first use and handed to every later use, so
    /// converters must hold no per-use state.
    /// </summary>
    public abstract class ValueConverterMarkupExtension<T> : MarkupExtension, IValueConverter where T : class, IValueConverter, new()
    {
        private static T _converter;

        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_converter == null)
            {
                _converter = new T();
            }

            return _converter;
        }
    }
}
