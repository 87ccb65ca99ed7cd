using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    /// <summary>
    /// Base for multi-value converters that XAML can name directly as a markup extension. One
    /// shared instance of T per converter type is created on first use and handed to every later
    /// use, so converters must hold no per-use state.
    /// </summary>
    public abstract class ValueMultiConverterMarkupExtension<T> : MarkupExtension, IMultiValueConverter where T : class, IMultiValueConverter, new()
    {
        private static T _converter;

        public abstract object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
        public abstract object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);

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
