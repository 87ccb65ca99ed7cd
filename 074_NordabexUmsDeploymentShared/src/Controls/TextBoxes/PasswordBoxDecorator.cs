/*
 * Hosts a PasswordBox as the decorator's child and mirrors its Password into a dependency property
 * that can be bound. PasswordBox.Password itself is not a dependency property. The constructor
 * creates the child and subscribes to it, and each change is copied outward. Only that direction
 * is copied: setting Password from a binding does not update the inner box.
 */
using System.Windows;
using System.Windows.Controls;

namespace Nordabex.Ums.Deployment.Shared.Controls.TextBoxes
{
    public class PasswordBoxDecorator : Decorator
    {
        public PasswordBoxDecorator()
        {
            var passwordBox = new PasswordBox();
            Child = passwordBox;

            passwordBox.PasswordChanged += Child_PasswordChanged;
        }

        private void Child_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var childAsPasswordBox = sender as PasswordBox;
            // The only subscription is made in the constructor on the box it creates, so sender is
            // always that PasswordBox here and the cast does not yield null.
            Password = childAsPasswordBox.Password;
        }

        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set => SetValue(PasswordProperty, value);
        }

        /// <summary>
        /// BindsTwoWayByDefault lets a plain binding push the typed password back to its source
        /// without stating Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register("Password",
            typeof(string), typeof(PasswordBoxDecorator),
            new FrameworkPropertyMetadata((string)null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
    }
}
