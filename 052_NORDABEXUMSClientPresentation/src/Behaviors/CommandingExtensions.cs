/*
 * Exposes two attached properties on InputBinding that forward whatever is set on them into the
 * binding's own Command and CommandParameter. Setting either attached value, through the accessors
 * or a XAML binding, runs its change callback, which copies the new value across; the two
 * properties share no state and may be set in any order.
 */
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    public static class CommandingExtensions
    {
        

        /// <summary>
        /// The default is null, so the callback runs only once a different value is set.
        /// </summary>
        public static readonly DependencyProperty CommandExProperty = DependencyProperty.RegisterAttached("CommandEx", typeof(ICommand), typeof(CommandingExtensions), new PropertyMetadata(default(ICommand), OnCommandExChanged));
        public static readonly DependencyProperty CommandParameterExProperty = DependencyProperty.RegisterAttached("CommandParameterEx", typeof(object), typeof(CommandingExtensions), new PropertyMetadata(default(object), OnCommandParameterExChanged));
        public static ICommand GetCommandEx(InputBinding obj)
        {
            return (ICommand)obj.GetValue(CommandExProperty);
        }

        public static void SetCommandEx(InputBinding obj, ICommand value)
        {
            obj.SetValue(CommandExProperty, value);
        }
        public static object GetCommandParameterEx(InputBinding obj)
        {
            return obj.GetValue(CommandParameterExProperty);
        }

        public static void SetCommandParameterEx(InputBinding obj, object value)
        {
            obj.SetValue(CommandParameterExProperty, value);
        }
        private static void OnCommandExChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            // Other objects keep the value, but nothing is forwarded.
            if (!(d is InputBinding input)) return;
            // Clearing the attached value leaves Command null.
            input.Command = e.NewValue as ICommand;
        }
        private static void OnCommandParameterExChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is InputBinding input)) return;
            input.CommandParameter = e.NewValue;
        }
    }
}
