using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Nordabex.Ums.Adp.Client.ViewModels;
using Nordabex.Ums.Adp.Shared.Models;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.EnhancedAgedReceivablesModule;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.Utils;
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
            // assemblies, whose views derive from WPF types (ElementsXS, whose provider opens a WPF window, is not
            // referenced here for the same reason).
            var wpfOnly = new[] { "Microsoft.Web.WebView2.Wpf.dll", "Nordabex.Ums.Modules.Adp.dll", "Nordabex.Ums.PaymentProviders.dll" };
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
                // No module in the folder claims these, so none is handed out.
                Assert.Null(probe.CreditReview(CreditReviewProvider.OnlineUtilityExchange));
                Assert.Null(probe.ServiceOrder(ServiceOrderProvider.Maximo));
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
        }

        [Fact]
        public void Composed_addin_adds_its_menu_item_on_activation_and_removes_it_on_deactivation()
        {
            var container = Extensibility.ComposeCatalog(Extensibility.GetAssemblyCatalog(typeof(EnhancedAgedReceivablesModuleAddIn).Assembly));
            var addin = Assert.Single(container.GetExportedValues<IUMSClientAddin>());
            var manager = new RecordingInterfaceManager();

            addin.OnActivated(manager);

            var item = Assert.Single(manager.Items);
            Assert.Equal(new Guid("AFDCA9CD-3C82-4ABC-AE91-23306BECFA9D"), addin.AddinID);
            Assert.Equal(addin.AddinID, item.OwnerID);
            Assert.Equal("mnuEnhanced Aged Receivables Report", item.InternalName);

            addin.OnDeactivated(manager);

            Assert.Empty(manager.Items);
        }

        [Fact]
        public void Adp_batch_process_offers_geocoding_or_a_date_range_by_process_type()
        {
            var viewModel = new AdpBatchProcessViewModel(new AdpBatchProcessModel());

            viewModel.ProcessType = AdpBatchProcessType.GeoCodeAddresses;
            Assert.True(viewModel.IsGeoCodingAvailable);
            Assert.False(viewModel.IsDateRangeAvailable);

            foreach (var taxes in new[] { AdpBatchProcessType.CalculateTaxes, AdpBatchProcessType.PostTaxes,
                AdpBatchProcessType.CalculateAdjustedTaxes, AdpBatchProcessType.PostAdjustedTaxes })
            {
                viewModel.ProcessType = taxes;
                Assert.False(viewModel.IsGeoCodingAvailable);
                Assert.True(viewModel.IsDateRangeAvailable);
            }
        }

        private sealed class MenuItem : IMenuItem
        {
            public Guid OwnerID { get; set; }
            public string DisplayName { get; set; }
            public string InternalName { get; set; }
            public bool Enabled { get; set; }
            public bool Visible { get; set; }
            public AddinEnumerations.MenuItemType MenuItemType { get; set; }
        }

        /// <summary>
        /// Stands where the main window's AddinInterfaceManager stands: keeps the add-ins' top-level menu items.
        /// </summary>
        private sealed class RecordingInterfaceManager : IInterfaceManager
        {
            public readonly List<IMenuItem> Items = new List<IMenuItem>();

            public IntPtr Handle => IntPtr.Zero;

            public IMenuItem AddMenuItem(Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex)
            {
                var item = new MenuItem { OwnerID = OwnerID, DisplayName = DisplayText, InternalName = InternalName, MenuItemType = AddinEnumerations.MenuItemType.MenuItem };
                Items.Insert(Math.Max(0, Math.Min(BeforeIndex, Items.Count)), item);
                return item;
            }

            public IMenuItem AddPopupMenuItem(Guid OwnerID, string DisplayText, string InternalName, int BeforeIndex) => throw new NotSupportedException();
            public IMenuItem AddSubMenuItem(IMenuItem SubMenu, AddinEnumerations.MenuItemType MenuItemType, Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex) => throw new NotSupportedException();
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
