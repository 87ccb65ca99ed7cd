/*
 * Stops access keys (underlined mnemonics) from firing unless Alt is held, while still letting
 * Escape and Enter through; it works as a weak-event listener for access-key-pressed events.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Presentation.EventManagers;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    internal class AccessKeyRequiresAltEventListener : IWeakEventListener
    {
        /// <summary>
        /// Handler for the access key pressed event.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            // Returning false tells the weak event manager that this listener does not handle
            // events from other managers.
            if (managerType != typeof(AccessKeyPressedEventManager))
            {
                return false;
            }
            var uiControl = sender as UIElement;
            if (uiControl == null)
            {
                return true;
            }
            var akArgs = args as System.Windows.Input.AccessKeyPressedEventArgs;
            if (akArgs == null)
            {
                return true;
            }
            // make sure it isn't a esc or enter combo, which we want to allow
            if (!string.IsNullOrEmpty(akArgs.Key))
            {
                // In a regex, \e matches the escape character and \r a carriage return, so Escape
                // and Enter access keys, as used by cancel and default buttons, keep working
                // without Alt.
                if (Regex.IsMatch(akArgs.Key, @"\e") || Regex.IsMatch(akArgs.Key, @"\r"))
                {
                    return true;
                }
            }
            if (((Keyboard.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt))
            {
                // Without Alt, clearing the target and marking the event handled leaves no element
                // to receive the access key.
                akArgs.Target = null;
                akArgs.Handled = true;
            }
            return true;
        }
    }
}
