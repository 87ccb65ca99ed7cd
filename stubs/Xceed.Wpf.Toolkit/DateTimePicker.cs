// Stand-in for Xceed.Wpf.Toolkit's DateTimePicker (the Extended WPF Toolkit is not served): the picked date and time,
// bound both ways through Value; its look is a text box (PlainLook).
using System;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A control for picking a date and time (declared by AutomaticUpdates.xaml as ScheduleDtp, which binds the
    /// schedule's date and time through Value).
    /// </summary>
    public class DateTimePicker : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DateTimePicker()
        {
            Template = PlainLook.TextBoxOver(typeof(DateTimePicker), "Value", "g");
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
