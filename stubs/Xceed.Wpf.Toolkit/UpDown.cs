// Stand-in for Xceed.Wpf.Toolkit's up-down controls (not served), as IvrTechConfigurationView.xaml declares them: a
// value bound both ways and, for the integer one, its lowest allowed value. The real controls bring their own
// spinner templates; these take a text box over their value (PlainLook).
using System;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Picks a whole number, never below Minimum.
    /// </summary>
    public class IntegerUpDown : Control
    {
        public IntegerUpDown()
        {
            Template = PlainLook.TextBoxOver(typeof(IntegerUpDown), "Value");
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int?), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(int), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(int.MinValue, (d, e) => d.CoerceValue(ValueProperty)));

        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int Minimum
        {
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            var minimum = ((IntegerUpDown)d).Minimum;
            return value is int number && number < minimum ? minimum : value;
        }
    }

    /// <summary>
    /// Picks a duration.
    /// </summary>
    public class TimeSpanUpDown : Control
    {
        public TimeSpanUpDown()
        {
            Template = PlainLook.TextBoxOver(typeof(TimeSpanUpDown), "Value");
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(TimeSpan?), typeof(TimeSpanUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public TimeSpan? Value
        {
            get { return (TimeSpan?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
