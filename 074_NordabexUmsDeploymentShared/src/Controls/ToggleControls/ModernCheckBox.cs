/*
 * Adds OnText and OffText string properties, defaulting to "On" and "Off", to a CheckBox so that a
 * style can label the two states. The static constructor registers both properties and points the
 * default style key at this type, so the default style is looked up by ModernCheckBox instead of
 * CheckBox. Nothing here reads IsChecked; choosing which of the two texts to show is left to the
 * template.
 */
using System.Windows;
using System.Windows.Controls;

namespace Nordabex.Ums.Deployment.Shared.Controls.ToggleControls
{
    public class ModernCheckBox : CheckBox
    {
        public static readonly DependencyProperty OnTextProperty;
        public static readonly DependencyProperty OffTextProperty;

        static ModernCheckBox()
        {
            // The defaults are fixed English literals. Any instance or style can replace them
            // through the properties.
            OnTextProperty = DependencyProperty.Register("OnText", typeof(string), typeof(ModernCheckBox), new UIPropertyMetadata("On"));
            OffTextProperty = DependencyProperty.Register("OffText", typeof(string), typeof(ModernCheckBox), new UIPropertyMetadata("Off"));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ModernCheckBox), new FrameworkPropertyMetadata(typeof(ModernCheckBox)));
        }

        public string OnText
        {
            get => (string)GetValue(OnTextProperty);
            set => SetValue(OnTextProperty, value);
        }

        public string OffText
        {
            get => (string)GetValue(OffTextProperty);
            set => SetValue(OffTextProperty, value);
        }
    }
}
