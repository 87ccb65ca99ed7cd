using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Attached settings of an items control that the container-generated listeners read, and the
    /// way from a generator back to its items control.
    /// </summary>
    public static class ItemsControlExtensions
    {
        public static readonly DependencyProperty ScrollToNewItemFocusSpecificElementNameProperty = DependencyProperty.RegisterAttached("ScrollToNewItemFocusSpecificElementName", typeof(string), typeof(ItemsControlExtensions),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ItemContainersGeneratedCommandProperty = DependencyProperty.RegisterAttached("ItemContainersGeneratedCommand", typeof(ICommand), typeof(ItemsControlExtensions),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ItemContainersGeneratedCommandParameterProperty = DependencyProperty.RegisterAttached("ItemContainersGeneratedCommandParameter", typeof(object), typeof(ItemsControlExtensions),
            new FrameworkPropertyMetadata(null));

        private static readonly PropertyInfo GeneratorHostProperty = typeof(ItemContainerGenerator).GetProperty("Host", BindingFlags.Instance | BindingFlags.NonPublic);

        public static string GetScrollToNewItemFocusSpecificElementName(this ItemsControl itemsControl)
        {
            return (string)itemsControl.GetValue(ScrollToNewItemFocusSpecificElementNameProperty);
        }

        public static ICommand GetItemContainersGeneratedCommand(this ItemsControl itemsControl)
        {
            return (ICommand)itemsControl.GetValue(ItemContainersGeneratedCommandProperty);
        }

        public static object GetItemContainersGeneratedCommandParameter(this ItemsControl itemsControl)
        {
            return itemsControl.GetValue(ItemContainersGeneratedCommandParameterProperty);
        }

        /// <summary>
        /// The items control whose containers the generator makes (WPF keeps it in the generator's
        /// non-public Host); null when the generator serves no items control.
        /// </summary>
        public static ItemsControl GetHost(this ItemContainerGenerator itemContainerGenerator)
        {
            return GeneratorHostProperty?.GetValue(itemContainerGenerator) as ItemsControl;
        }
    }
}
