using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Lets Windows Forms key presses reach the WPF key bindings around a hosted control.
    /// </summary>
    public static class KeyBindingsEx
    {
        /// <summary>
        /// The key bindings of the element and of every element above it, nearest first.
        /// </summary>
        public static IEnumerable<KeyBinding> FindKeyBindings(this UIElement element)
        {
            DependencyObject current = element;
            while (current != null)
            {
                var uiElement = current as UIElement;
                if (uiElement != null)
                {
                    foreach (var binding in uiElement.InputBindings.OfType<KeyBinding>())
                    {
                        yield return binding;
                    }
                }

                current = (current is Visual ? VisualTreeHelper.GetParent(current) : null) ?? LogicalTreeHelper.GetParent(current);
            }
        }

        /// <summary>
        /// True when the Windows Forms key data (key code with Control, Shift and Alt) is the
        /// binding's key and modifiers.
        /// </summary>
        public static bool IsKeyBindingCombination(this KeyBinding binding, System.Windows.Forms.Keys keyData)
        {
            var key = KeyInterop.KeyFromVirtualKey((int)(keyData & System.Windows.Forms.Keys.KeyCode));

            var modifiers = ModifierKeys.None;
            if ((keyData & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control) modifiers |= ModifierKeys.Control;
            if ((keyData & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift) modifiers |= ModifierKeys.Shift;
            if ((keyData & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt) modifiers |= ModifierKeys.Alt;

            return binding.Key == key && binding.Modifiers == modifiers;
        }
    }
}
