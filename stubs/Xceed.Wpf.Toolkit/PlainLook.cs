// Part of the Xceed.Wpf.Toolkit stand-in (the Extended WPF Toolkit is not served): the pickers' plainest look, one text
// box bound both ways to the picker's value, which WPF's own converters read and write (a date or time in the current
// culture, a whole number, a duration such as 0:30:00, a colour name or #AARRGGBB; an empty box is no value).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Xceed.Wpf.Toolkit
{
    internal static class PlainLook
    {
        public static ControlTemplate TextBoxOver(Type pickerType, string valueProperty, string format = null)
        {
            var box = new FrameworkElementFactory(typeof(TextBox));
            box.SetBinding(TextBox.TextProperty, new Binding(valueProperty)
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Mode = BindingMode.TwoWay,
                StringFormat = format,
                TargetNullValue = string.Empty
            });
            return new ControlTemplate(pickerType) { VisualTree = box };
        }
    }
}
