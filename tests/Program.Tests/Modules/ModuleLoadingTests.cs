using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models.AMS;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// Modules as the client finds them: external-interface modules through the SDK's client managers, which
    /// take the marked assemblies beside the client; add-ins through the SDK's MEF composition that the
    /// client's start-up (InitializationUtils.LoadAddins) runs over the Addins folder.
    /// </summary>
    public class ModuleLoadingTests
    {
        [Fact]
        public void SDK_client_managers_take_the_interface_modules_from_the_client_folder_by_provider_name()
        {
            // The managers look at every assembly in the folder and list the types of each marked one; on this
            // machine the folder is the one the tests run from, less what Mono (which has no WPF) cannot read: the
            // WebView2 WPF package, whose assembly attributes name WPF, and the marked ADP and payment provider
            // assemblies, whose views derive from WPF types (the IvrTech, TwilioVoice, TwilioSMS, Cartegraph and ElementsXS modules,
            // referenced for their rule tests, ServiceOrders and Cityworks, referenced for theirs, hold WPF views or open a WPF
            // window).
            var wpfOnly = new[] { "Microsoft.Web.WebView2.Wpf.dll", "Nordabex.Ums.Modules.Adp.dll", "Nordabex.Ums.Modules.IvrTech.dll", "Nordabex.Ums.Modules.TwilioVoice.dll", "Nordabex.Ums.Modules.TwilioSMS.dll",
                "Nordabex.Ums.Modules.Cartegraph.dll", "Nordabex.Ums.Modules.ElementsXS.dll", "Nordabex.Ums.Modules.ServiceOrders.dll", "Nordabex.Ums.Modules.Cityworks.dll", "Nordabex.Ums.PaymentProviders.dll" };
            var folder = Path.Combine(Path.GetTempPath(), "modules-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                if (!wpfOnly.Contains(Path.GetFileName(file), StringComparer.OrdinalIgnoreCase))
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            var domain = AppDomain.CreateDomain("client folder", null, new AppDomainSetup
            {
                ApplicationBase = folder,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            });
            try
            {
                var probe = (ManagerProbe)domain.CreateInstanceAndUnwrap(typeof(ManagerProbe).Assembly.FullName, typeof(ManagerProbe).FullName);

                Assert.Equal("Nordabex.Ums.CreditReview.Wudb.Client.WudbClientProvider", probe.CreditReview(CreditReviewProvider.WaterUtilityDatabase));
                Assert.Equal("NORDABEX.UMS.Client.CityworksModule.CityworksInterface", probe.ServiceOrder(ServiceOrderProvider.Cityworks));
                // One AMS provider answers both the PhoneTree and AlertWorks names.
                Assert.Equal("NORDABEX.UMS.AMS.Client.AMSInterface", probe.Ams(AMSType.PhoneTree));
                Assert.Equal("NORDABEX.UMS.AMS.Client.AMSInterface", probe.Ams(AMSType.AlertWorks));
                // No module in the folder claims it, so none is handed out.
                Assert.Null(probe.CreditReview(CreditReviewProvider.None));
            }
            finally
            {
                AppDomain.Unload(domain);
                try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>
        /// Asks the SDK's client managers, inside the domain that runs from the client folder, which provider
        /// type answers a provider name.
        /// </summary>
        public sealed class ManagerProbe : MarshalByRefObject
        {
            public string CreditReview(CreditReviewProvider provider) =>
                CreditReviewClientManager.Instance.GetProvider(provider)?.GetType().FullName;

            public string ServiceOrder(ServiceOrderProvider provider) =>
                ServiceOrderClientManager.Instance.GetProvider(provider)?.GetType().FullName;

            public string Ams(AMSType provider) =>
                AmsClientManager.Instance.GetProvider(provider)?.GetType().FullName;
        }

        [Fact]
        public void Client_start_up_loads_the_Addins_folder_modules_in_AddinID_order_and_each_adds_and_removes_its_menu()
        {
            // The add-in modules whose types Mono can read (the others derive from WPF or ElementHost types); the
            // Mitel EasyPop add-in opens a web service on activation, so it is left out here.
            var addinModules = new[] { "Nordabex.Ums.Modules.RUBSReport.dll", "Nordabex.Ums.Modules.EnhancedAgedReceivables.dll", "Nordabex.Ums.Modules.ParcelInfoExport.dll",
                "Nordabex.Ums.Modules.EnhancedARReport.dll", "Nordabex.Ums.Modules.JalviTec.dll", "Nordabex.Ums.Modules.TapFee.dll",
                "Nordabex.Ums.Modules.CymaDirectConfiguration.dll" };
            var folder = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Addins"));
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                var name = Path.GetFileName(file);
                File.Copy(file, addinModules.Contains(name) ? Path.Combine(folder, "Addins", name) : Path.Combine(folder, name));
            }
            // The loader looks for the Addins folder beside the program that started; a bare program saved in the
            // folder and run in the domain stands where the client's program stands.
            var start = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ClientStart"), AssemblyBuilderAccess.Save, folder);
            var type = start.DefineDynamicModule("ClientStart", "ClientStart.exe").DefineType("Start", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            start.SetEntryPoint(main);
            start.Save("ClientStart.exe");
            var domain = AppDomain.CreateDomain("client", null, new AppDomainSetup
            {
                ApplicationBase = folder,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            });
            try
            {
                domain.ExecuteAssembly(Path.Combine(folder, "ClientStart.exe"));
                var probe = (AddinProbe)domain.CreateInstanceAndUnwrap(typeof(AddinProbe).Assembly.FullName, typeof(AddinProbe).FullName);

                Assert.Equal(new[] { "CYMA Direct Configuration", "Enhanced AR Report", "RUBS Report", "Tap Fee Module", "JalviTec", "Enhanced Aged Receivables Report", "Parcel Information Export" }, probe.Load());
                // Each inserts its entries first in the add-ins menu, under its own AddinID.
                Assert.Equal(new[]
                {
                    "FE9255F7-B585-4C9D-831A-F55FB7F6724A mnuAdminsPopup [FE9255F7-B585-4C9D-831A-F55FB7F6724A mnuParcelInfoExport]",
                    "AFDCA9CD-3C82-4ABC-AE91-23306BECFA9D mnuEnhanced Aged Receivables Report",
                    "A36AF9A6-50BA-4750-A37B-318D0BCC3B79 mnuJalviTec",
                    "A17187DE-CE6A-4C19-B3AC-A31341BCD073 mnuTapFeePopup [A17187DE-CE6A-4C19-B3AC-A31341BCD073 mnuTapFee, A17187DE-CE6A-4C19-B3AC-A31341BCD073 mnuTapFeeSummaryReport]",
                    "5F7A8451-458E-40EE-B7C6-E4073BEF9B9F mnuRubsReport",
                    "5007DCAD-50F1-4E2F-923B-592F1FD7FF3F mnuEnhanced AR Report",
                    "153F2E86-D70C-4836-98CE-B91C8608DB36 mnuCymaDirectConfiguration"
                }, probe.Activate());
                Assert.Empty(probe.Deactivate());
            }
            finally
            {
                AppDomain.Unload(domain);
                try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>
        /// Runs the client's start-up add-in calls (InitializationUtils, as the splash view model and UMSMain call it)
        /// inside the domain that runs from the client folder.
        /// </summary>
        public sealed class AddinProbe : MarshalByRefObject
        {
            private IEnumerable<IUMSClientAddin> addins;
            private readonly RecordingInterfaceManager manager = new RecordingInterfaceManager();

            public string[] Load()
            {
                addins = InitializationUtils.LoadAddins();
                return addins.Select(a => a.DisplayName).ToArray();
            }

            public string[] Activate()
            {
                InitializationUtils.ActivateAddins(addins, manager);
                return manager.Describe();
            }

            public string[] Deactivate()
            {
                InitializationUtils.DeactivateAddins(addins, manager);
                return manager.Describe();
            }
        }

        internal sealed class MenuItem : IMenuItem
        {
            public readonly List<IMenuItem> Items = new List<IMenuItem>();
            public Guid OwnerID { get; set; }
            public string DisplayName { get; set; }
            public string InternalName { get; set; }
            public bool Enabled { get; set; }
            public bool Visible { get; set; }
            public AddinEnumerations.MenuItemType MenuItemType { get; set; }
        }

        /// <summary>
        /// Stands where the main window's AddinInterfaceManager stands: keeps the add-ins' menu items.
        /// </summary>
        internal sealed class RecordingInterfaceManager : IInterfaceManager
        {
            public readonly List<IMenuItem> Items = new List<IMenuItem>();

            public IntPtr Handle => IntPtr.Zero;

            public IMenuItem AddMenuItem(Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex)
            {
                var item = new MenuItem { OwnerID = OwnerID, DisplayName = DisplayText, InternalName = InternalName, MenuItemType = AddinEnumerations.MenuItemType.MenuItem };
                Items.Insert(Math.Max(0, Math.Min(BeforeIndex, Items.Count)), item);
                return item;
            }

            public IMenuItem AddPopupMenuItem(Guid OwnerID, string DisplayText, string InternalName, int BeforeIndex)
            {
                var item = (MenuItem)AddMenuItem(OwnerID, DisplayText, InternalName, null, BeforeIndex);
                item.MenuItemType = AddinEnumerations.MenuItemType.PopupMenu;
                return item;
            }

            public IMenuItem AddSubMenuItem(IMenuItem SubMenu, AddinEnumerations.MenuItemType MenuItemType, Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex)
            {
                var item = new MenuItem { OwnerID = OwnerID, DisplayName = DisplayText, InternalName = InternalName, MenuItemType = MenuItemType };
                var items = ((MenuItem)SubMenu).Items;
                items.Insert(Math.Max(0, Math.Min(BeforeIndex, items.Count)), item);
                return item;
            }

            public string[] Describe() => Items.Select(Describe).ToArray();

            private static string Describe(IMenuItem item)
            {
                var text = item.OwnerID.ToString().ToUpperInvariant() + " " + item.InternalName;
                var items = ((MenuItem)item).Items;
                return items.Count == 0 ? text : text + " [" + string.Join(", ", items.Select(Describe)) + "]";
            }
            public void RemoveMenuItem(IMenuItem MenuItem) => Items.Remove(MenuItem);
            public void RemoveSubMenuItem(IMenuItem PopupMenu, IMenuItem SubMenuItem) => throw new NotSupportedException();
            public void ClearMenuItems(Guid OwnerID) => Items.RemoveAll(i => i.OwnerID == OwnerID);
            public void ShowDialog(Form Form) => throw new NotSupportedException();
            public void ShowMDI(Form Form) => throw new NotSupportedException();
            public void ShowMDI(Form form, bool allowMultipleInstances) => throw new NotSupportedException();
            public void ShowReport(ReportDocument report) => throw new NotSupportedException();
            public void ShowReport(ReportDocument report, IWin32Window owner) => throw new NotSupportedException();
            public void ShowReport(ReportDocument report, bool modal) => throw new NotSupportedException();
            public void ShowReport(ReportDocument report, IWin32Window owner, bool modal) => throw new NotSupportedException();
        }
    }
}
