using System.Windows.Forms;
using NORDABEX.UMS.Client.Commands.ToolStrips;
using NORDABEX.UMS.Shared.Models.UI;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class MenuLayoutItemTests
    {
        private static UIEntryLayout Layout(MenuItemType type, string shortcutKeys)
        {
            return new UIEntryLayout
            {
                MenuItemEntry = new MenuItemEntry { MenuItemID = 10, MenuItemType = type },
                ShowText = true,
                DisplayName = " Reports ",
                ShortcutKeys = shortcutKeys
            };
        }

        // A popup the client fills itself (stored as a reserved popup, read as a report popup)
        // stays hidden while it has no entry, unless it is told not to need any.
        [Fact]
        public void ReservedPopupIsHiddenWhileItNeedsEntries()
        {
            var popup = new UIEntryLayoutToolStripMenuItem(Layout(MenuItemType.ReservedPopup, null));

            Assert.True(popup.IsPopupMenuItemType);
            Assert.Equal("Reports", popup.Text);
            Assert.False(popup.Available);

            popup.RequireDropDownItems = false;
            Assert.True(popup.Available);
        }

        // The shortcut the layout stores as text becomes the item's keys; a plain letter is none.
        [Fact]
        public void StoredShortcutBecomesTheItemsKeys()
        {
            Assert.Equal(Keys.Control | Keys.Shift | Keys.F5, new UIEntryLayoutToolStripMenuItem(Layout(MenuItemType.Popup, "Ctrl+Shift+F5")).ShortcutKeys);
            Assert.Equal(Keys.None, new UIEntryLayoutToolStripMenuItem(Layout(MenuItemType.Popup, "Q")).ShortcutKeys);
        }

        // A toolbar button laid out with a separator takes its separator with it when removed,
        // so no lone separator is left on the strip.
        [Fact]
        public void RemovedButtonTakesItsSeparator()
        {
            var layout = Layout(MenuItemType.Popup, null);
            layout.InsertSeparator = true;
            var button = new UIEntryLayoutToolStripButton(layout);
            var strip = new UmsToolStrip();

            // As AddToolStripItem places them (it sets the Vista font, which Mono cannot).
            strip.Items.Add(button.Separator);
            strip.Items.Add(button);

            strip.RemoveToolStripItem(button);
            Assert.Empty(strip.Items);
        }
    }
}
