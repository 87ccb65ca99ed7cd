/*
 * Weak-event listeners for WPF attached behaviors. Each one checks that the event came from the
 * expected manager, reads behavior settings stored on the sender through extension getters, and
 * then acts. They keep a bindable copy of a PasswordBox password in sync, forward the mouse wheel
 * to ancestors, drag a window or Windows Forms form from any element, scroll to and focus the last
 * generated item, run a command after item containers are generated, and clear a TextBox on
 * Escape. The two drag listeners share a start point stored on the element: mouse down records it
 * and mouse move reads it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation.EventManagers;
using NORDABEX.UMS.FWK.UI.Extensions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    internal class PasswordChangedEventListener : IWeakEventListener
    {
        #region IWeakEventListener Members

        /// <summary>
        /// Returning false reports an event from a manager this listener does not handle; every
        /// other path returns true, including the ones that do nothing.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(PasswordChangedEventManager))
                return false;

            var passwordBox = sender as PasswordBox;

            if (passwordBox == null)
                return true;

            if (!passwordBox.GetIsPasswordBound())
                return true;

            // The flag is raised around the write below, so a PasswordChanged that arrives while
            // the value is being pushed returns here instead of writing again.
            if (passwordBox.GetIsPasswordValueChanging())
                return true;

            passwordBox.SetIsPasswordValueChanging(true);
            // Copies the current Password into the attached password value, and only when binding
            // was enabled on the box.
            passwordBox.SetPasswordValue(passwordBox.Password);
            passwordBox.SetIsPasswordValueChanging(false);

            return true;
        }

        #endregion IWeakEventListener Members
    }
    internal class BubbleMouseWheelEventListener : IWeakEventListener
    {
        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(PreviewMouseWheelEventManager))
                return false;

            var senderControl = sender as FrameworkElement;

            if (senderControl == null)
                return true;

            var mouseWheelEventArgs = args as MouseWheelEventArgs;

            if (mouseWheelEventArgs == null)
                return true;

            // Handling the preview event also marks the paired MouseWheel event handled, so the
            // sender's own wheel handling, such as scrolling, does not run.
            mouseWheelEventArgs.Handled = true;

            // raise the mouse wheel event on the sender so it bubbles up the chain
            var newEventArgs = new MouseWheelEventArgs(mouseWheelEventArgs.MouseDevice, mouseWheelEventArgs.Timestamp, mouseWheelEventArgs.Delta);
            // MouseWheelEvent bubbles, so raising a fresh copy with the same device, timestamp and
            // delta lets ancestors handle it as if the wheel had turned over them.
            newEventArgs.RoutedEvent = UIElement.MouseWheelEvent;
            senderControl.RaiseEvent(newEventArgs);

            return true;
        }

        #endregion IWeakEventListener Members
    }
    internal class DoDragMoveMouseMoveEventListener : IWeakEventListener
    {
        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(PreviewMouseMoveEventManager))
                return false;

            var senderElement = sender as FrameworkElement;

            if (senderElement == null)
                return true;

            var mouseEventArgs = args as MouseEventArgs;

            if (mouseEventArgs == null)
                return true;

            // Dragging only starts while the left button is held, which Window.DragMove requires.
            if (mouseEventArgs.LeftButton != MouseButtonState.Pressed)
                return true;

            var startPoint = senderElement.GetDoDragMoveStartPoint();
            var mousePosition = mouseEventArgs.GetPosition(senderElement);

            // When enabled, movement under the system drag distance on both axes is ignored.
            // Example: a start of (10,10), a position of (12,13) and thresholds of 4 give
            // differences of 2 and 3, both below, so no drag starts. At (15,13) the X difference
            // of 5 starts it.
            if (senderElement.GetUseDoDragMoveDragDistance())
            {
                var difference = mousePosition.X - startPoint.X;

                if (Math.Abs(difference) < SystemParameters.MinimumHorizontalDragDistance)
                {
                    difference = mousePosition.Y - startPoint.Y;

                    if (Math.Abs(difference) < SystemParameters.MinimumVerticalDragDistance)
                        return true;
                }
            }

            var windowParent = senderElement as Window;
            System.Windows.Forms.Form winFormsParent = null;

            if (senderElement is Window)
                windowParent = senderElement as Window;
            else
                windowParent = senderElement.FindVisualParent<Window>();

            // An element hosted in a Windows Forms form has no WPF Window ancestor, so the form is
            // looked up instead and moved through DoDragMove.
            if (windowParent == null) // check for win forms
                winFormsParent = (senderElement as UIElement).FindFormEx();

            if (windowParent != null)
                windowParent.DragMove();
            else if (winFormsParent != null)
                winFormsParent.DoDragMove();

            return true;
        }

        #endregion IWeakEventListener Members
    }
    internal class DoDragMoveMouseDownEventListener : IWeakEventListener
    {
        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(PreviewMouseDownEventManager))
                return false;

            var senderElement = sender as FrameworkElement;

            if (senderElement == null)
                return true;

            var mouseEventArgs = args as MouseButtonEventArgs;

            if (mouseEventArgs == null)
                return true;

            if (mouseEventArgs.LeftButton != MouseButtonState.Pressed)
                return true;

            // Stores the press position relative to the element. DoDragMoveMouseMoveEventListener
            // measures its drag distance from this point, so it relies on this listener having
            // seen the press first.
            senderElement.SetDoDragMoveStartPoint(mouseEventArgs.GetPosition(senderElement));

            return true;
        }

        #endregion IWeakEventListener Members
    }
    internal class ScrollToNewItemEventListener : IWeakEventListener
    {
        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(ItemContainerGeneratorStatusChangedEventManager))
                return false;

            var itemContainerGenerator = sender as ItemContainerGenerator;

            // Acts only once generation has finished, because the container lookup below needs
            // generated containers.
            if (itemContainerGenerator == null || itemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                return true;

            var itemsControl = itemContainerGenerator.GetHost();

            if (itemsControl == null || itemsControl.Items.Count == 0)
                return true;

            // Always targets the last item, so any completed regeneration, not only an addition,
            // scrolls to the end.
            var item = itemsControl.Items[itemsControl.Items.Count - 1];

            if (item == null)
                return true;

            if (itemsControl is ListBox)
                (itemsControl as ListBox).ScrollIntoView(item);

            var frameworkElement = itemContainerGenerator.ContainerFromItem(item) as FrameworkElement;

            if (frameworkElement == null)
                return true;

            frameworkElement.BringIntoView();

            // Focus is queued at Loaded priority so it runs after layout has placed the container.
            // The element name stored on the items control is passed along with it.
            frameworkElement.Dispatcher.BeginInvoke(new Func<UIElement, string, bool>(WPFs.SetElementFocus), System.Windows.Threading.DispatcherPriority.Loaded, frameworkElement, itemsControl.GetScrollToNewItemFocusSpecificElementName());

            return true;
        }

        #endregion IWeakEventListener Members
    }
    internal class ItemContainerGeneratedCommandEventListener : IWeakEventListener
    {
        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(ItemContainerGeneratorStatusChangedEventManager))
                return false;

            var itemContainerGenerator = sender as ItemContainerGenerator;

            if (itemContainerGenerator == null || itemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                return true;

            var itemsControl = itemContainerGenerator.GetHost();

            if (itemsControl == null || itemsControl.Items.Count == 0)
                return true;

            // Command and parameter are read from the items control on every notification, so
            // changing them later takes effect on the next generation.
            var generatedCommand = itemsControl.GetItemContainersGeneratedCommand();

            if (generatedCommand == null)
                return true;

            var generatedCommandParameter = itemsControl.GetItemContainersGeneratedCommandParameter();

            // Runs only when CanExecute agrees for the same parameter; otherwise the notification
            // is ignored.
            if (generatedCommand.CanExecute(generatedCommandParameter))
                generatedCommand.Execute(generatedCommandParameter);

            return true;
        }

        #endregion IWeakEventListener Members
    }
    internal class ClearTextOnEscapeEventListener : IWeakEventListener
    {
        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(PreviewKeyDownEventManager))
                return false;

            var textBox = sender as TextBox;

            // An empty box lets Escape pass through untouched, so it still reaches other handlers.
            if (textBox == null || String.IsNullOrEmpty(textBox.Text))
                return true;

            if (!textBox.GetClearTextOnEscape())
                return true;

            var keyArgs = args as KeyEventArgs;

            if (keyArgs == null || keyArgs.Key != Key.Escape)
                return true;

            textBox.Text = string.Empty;
            // Marking the key handled keeps the Escape from reaching later handlers on the route
            // that skip handled events.
            keyArgs.Handled = true;

            return true;
        }

        #endregion IWeakEventListener Members
    }
}
