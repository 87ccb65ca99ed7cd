using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Attached settings of a password box that PasswordChangedEventListener reads: whether its
    /// password is bound, the bound value, and a flag set while that value is being written.
    /// </summary>
    public static class PasswordBoxExtensions
    {
        public static readonly DependencyProperty IsPasswordBoundProperty = DependencyProperty.RegisterAttached("IsPasswordBound", typeof(bool), typeof(PasswordBoxExtensions),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsPasswordValueChangingProperty = DependencyProperty.RegisterAttached("IsPasswordValueChanging", typeof(bool), typeof(PasswordBoxExtensions),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty PasswordValueProperty = DependencyProperty.RegisterAttached("PasswordValue", typeof(string), typeof(PasswordBoxExtensions),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static bool GetIsPasswordBound(this PasswordBox passwordBox)
        {
            return (bool)passwordBox.GetValue(IsPasswordBoundProperty);
        }

        public static bool GetIsPasswordValueChanging(this PasswordBox passwordBox)
        {
            return (bool)passwordBox.GetValue(IsPasswordValueChangingProperty);
        }

        public static void SetIsPasswordValueChanging(this PasswordBox passwordBox, bool value)
        {
            passwordBox.SetValue(IsPasswordValueChangingProperty, value);
        }

        public static void SetPasswordValue(this PasswordBox passwordBox, string value)
        {
            passwordBox.SetValue(PasswordValueProperty, value);
        }
    }
}
