using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.FWK.UI.Utils
{
    /// <summary>
    /// Helpers for the customizable menu entries: the image a layout names and the shortcut key it
    /// stores as text.
    /// </summary>
    public static class MenuUtils
    {
        private static readonly KeysConverter ShortcutConverter = new KeysConverter();

        /// <summary>
        /// Finds the bitmap that a layout names: a public static Bitmap property (resourceName) of
        /// the type named "FullName, Assembly" (resourceType), as the menu editor stores it. Null
        /// when either name is empty or nothing is found.
        /// </summary>
        public static Bitmap FindBitmapResource(string resourceName, string resourceType)
        {
            if (string.IsNullOrEmpty(resourceName) || string.IsNullOrEmpty(resourceType))
                return null;

            var ResourceClass = Type.GetType(resourceType, false);
            var Property = ResourceClass?.GetProperty(resourceName, BindingFlags.Public | BindingFlags.Static);
            return Property?.GetValue(null, null) as Bitmap;
        }

        /// <summary>
        /// Reads a shortcut stored as text ("Ctrl+Shift+F5"); Keys.None when the text is empty or
        /// is no valid menu shortcut.
        /// </summary>
        public static Keys ParseShortcutKey(string shortcutKey)
        {
            if (string.IsNullOrWhiteSpace(shortcutKey))
                return Keys.None;

            Keys Result;
            try
            {
                Result = (Keys)ShortcutConverter.ConvertFromInvariantString(shortcutKey);
            }
            catch (ArgumentException)
            {
                return Keys.None;
            }
            return ToolStripManager.IsValidShortcut(Result) ? Result : Keys.None;
        }

        /// <summary>
        /// The text stored for a key pressed with its modifiers; empty when the combination is no
        /// valid menu shortcut (a plain letter, or a modifier alone).
        /// </summary>
        public static string CreateShortcutKeyString(Key key, ModifierKeys modifiers)
        {
            switch (key)
            {
                case Key.LeftCtrl: case Key.RightCtrl: case Key.LeftShift: case Key.RightShift:
                case Key.LeftAlt: case Key.RightAlt: case Key.System: case Key.None:
                    return string.Empty;
            }

            var Result = (Keys)KeyInterop.VirtualKeyFromKey(key);
            if ((modifiers & ModifierKeys.Control) != 0)
                Result |= Keys.Control;
            if ((modifiers & ModifierKeys.Shift) != 0)
                Result |= Keys.Shift;
            if ((modifiers & ModifierKeys.Alt) != 0)
                Result |= Keys.Alt;

            if (!ToolStripManager.IsValidShortcut(Result))
                return string.Empty;
            return ShortcutConverter.ConvertToInvariantString(Result);
        }
    }
}
