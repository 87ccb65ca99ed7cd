/*
 * Replaces typing in the box with the shortcut string that MenuUtils builds from each key press
 * and its modifiers, shown as the box's whole text.
 */
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.FWK.UI.Utils;

namespace NORDABEX.UMS.Client.Presentation.Controls.TextBox
{
    public class ShortcutKeyTextBox : NordabexTextBoxBase
    {
        #region Constructors

        static ShortcutKeyTextBox()
        {
            EventManager.RegisterClassHandler(
                typeof(ShortcutKeyTextBox),
                PreviewKeyDownEvent,
                new KeyEventHandler(OnPreviewKeyDown));
        }

        private static void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var self = sender as ShortcutKeyTextBox;
            if (self == null)
            {
                return;
            }

            if (e.Key == Key.Tab)
            {
                return;
            }

            // With Alt held, WPF reports Key.System and puts the real key in SystemKey. Tab is let
            // through so focus can still move, and a key with no shortcut string is swallowed.
            string shortcut = MenuUtils.CreateShortcutKeyString(e.Key == Key.System ? e.SystemKey : e.Key, e.KeyboardDevice.Modifiers);

            if (string.IsNullOrEmpty(shortcut))
            {
                e.Handled = true;
                return;
            }

            self.Text = shortcut;
            e.Handled = true;
        }

        #endregion Constructors
    }
}
