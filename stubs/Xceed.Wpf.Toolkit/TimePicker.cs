// Stand-in for Xceed.Wpf.Toolkit (not served): the toolkit's XAML namespace and the controls the client's
// views declare in it. The real controls bring their own templates; these take the plainest look, a text box over
// their value (PlainLook), set by each constructor: a theme dictionary would need ThemeInfo, a WPF attribute on the
// assembly that Mono cannot read when the add-in loaders scan this folder.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A control for picking a time of day (declared by GatewayReconciliationSettingsView.xaml). IvrTechConfigurationView
    /// binds the picked time both ways through Value.
    /// </summary>
    public class TimePicker : Control
    {
        public TimePicker()
        {
            Template = PlainLook.TextBoxOver(typeof(TimePicker), "Value", "t");
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(TimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
