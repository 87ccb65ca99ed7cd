/*
 * Lets a WPF PasswordBox's password take part in data binding through attached properties. Setting
 * IsPasswordBound to true subscribes one shared PasswordChangedEventListener to the box through
 * PasswordChangedEventManager, and setting it to false unsubscribes it. When the bound
 * PasswordValue changes, the new value is written into the box's Password. IsPasswordValueChanging
 * is raised around that write so that a PasswordValue change arriving while the flag is set is
 * ignored.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.EventManagers;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Attached settings of a password box that PasswordChangedEventListener reads: whether its
    /// password is bound, the bound value, and a flag set while that value is being written.
    /// </summary>
    public static class PasswordBoxExtensions
    {
        /// <summary>
        /// One instance is shared by every bound box, so adding and removing always refer to the
        /// same listener object.
        /// </summary>
        private static readonly PasswordChangedEventListener PasswordChangedListener = new PasswordChangedEventListener();

        public static readonly DependencyProperty IsPasswordBoundProperty = DependencyProperty.RegisterAttached("IsPasswordBound", typeof(bool), typeof(PasswordBoxExtensions),
            new FrameworkPropertyMetadata(false, IsPasswordBound_PropertyChanged));

        public static readonly DependencyProperty IsPasswordValueChangingProperty = DependencyProperty.RegisterAttached("IsPasswordValueChanging", typeof(bool), typeof(PasswordBoxExtensions),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// BindsTwoWayByDefault makes a binding on PasswordValue push changes back to its source
        /// without an explicit Mode; the default value is an empty string.
        /// </summary>
        public static readonly DependencyProperty PasswordValueProperty = DependencyProperty.RegisterAttached("PasswordValue", typeof(string), typeof(PasswordBoxExtensions),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PasswordValue_PropertyChanged));

        public static bool GetIsPasswordBound(this PasswordBox passwordBox)
        {
            return (bool)passwordBox.GetValue(IsPasswordBoundProperty);
        }

        public static void SetIsPasswordBound(this PasswordBox passwordBox, bool value)
        {
            passwordBox.SetValue(IsPasswordBoundProperty, value);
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

        private static void IsPasswordBound_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = o as PasswordBox;

            if (passwordBox == null)
                return;

            // WPF calls this only when the effective value actually changes, so setting true twice
            // subscribes once.
            if ((bool)e.NewValue)
                PasswordChangedEventManager.AddListener(passwordBox, PasswordChangedListener);
            else
                PasswordChangedEventManager.RemoveListener(passwordBox, PasswordChangedListener);
        }

        private static void PasswordValue_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = o as PasswordBox;

            // While the flag is set, a change is not written back into the box, which stops the
            // update from re-entering itself.
            if (passwordBox == null || passwordBox.GetIsPasswordValueChanging())
                return;

            passwordBox.SetIsPasswordValueChanging(true);
            // A null bound value is written as an empty string.
            passwordBox.Password = (string)e.NewValue ?? string.Empty;
            passwordBox.SetIsPasswordValueChanging(false);
        }
    }
}
