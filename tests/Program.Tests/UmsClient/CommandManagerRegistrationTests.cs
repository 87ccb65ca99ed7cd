using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.Client.Commands.Managers;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class CommandManagerRegistrationTests
    {
        // The keys the command managers exported from the client register their commands under
        // (MenuItemEntryTypeAttribute on a public property, as CommandManagerBase reads them).
        private static MenuItemEntryType[] RegisteredKeys()
        {
            Type[] types;
            try { types = typeof(HelpCommandManager).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

            return types
                .Where(t => t.GetCustomAttributes<ExportAttribute>().Any(a => a.ContractType == typeof(IUmsCommandManager)))
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                .Select(p => p.GetCustomAttribute<MenuItemEntryTypeAttribute>())
                .Where(a => a != null)
                .Select(a => a.MenuItemEntryType)
                .ToArray();
        }

        // The main window's help key and the menus' "customize menu" entry look their commands up
        // by these keys; each must be registered once, or the lookup finds nothing (or drops one).
        [Fact]
        public void KeysTheMainWindowLooksUpAreRegisteredOnce()
        {
            var keys = RegisteredKeys();

            Assert.Single(keys, k => k == MenuItemEntryType.Help);
            Assert.Single(keys, k => k == MenuItemEntryType.UMSMenusCustomizeMenu);
            Assert.Empty(keys.GroupBy(k => k).Where(g => g.Count() > 1).Select(g => g.Key));
        }
    }
}
