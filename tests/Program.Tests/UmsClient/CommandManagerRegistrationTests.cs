using NORDABEX.UMS.Client.Commands.Managers;
using NORDABEX.UMS.Shared.Models.UI;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class CommandManagerRegistrationTests
    {
        // The main window's help key (F1) and the menus' "customize menu" entry look their commands
        // up by key; the managers that register them must answer those keys. (The main window finds
        // them through UmsCommands, whose catalog scan of the client cannot load its WPF types
        // under Mono, so the managers are asked directly.)
        [Fact]
        public void KeysTheMainWindowLooksUpFindTheirCommands()
        {
            var help = new HelpCommandManager();
            Assert.NotNull(help.FindCommand(MenuItemEntryType.Help));
            Assert.Same(help.FindCommand(MenuItemEntryType.WebUserGuideCommand), help.FindCommand(MenuItemEntryType.Help));

            Assert.NotNull(new ToolsCommandManager().FindCommand(MenuItemEntryType.UMSMenusCustomizeMenu));
        }
    }
}
