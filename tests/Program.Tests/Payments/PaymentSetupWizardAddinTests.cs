using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.PaymentSetupWizard;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The payment setup wizard's start: its add-in's menu item. The wizard's view models past it derive from
    /// FormViewModelBase, whose WPF window field Mono cannot load, so they are followed by reading.
    /// </summary>
    public class PaymentSetupWizardAddinTests
    {
        // The client activates its add-ins after sign-in (InitializationUtils, from the Addins folder's MEF
        // catalog, which Mono cannot read for this assembly): the wizard's menu item is there for an
        // administrator only, and goes on exit.
        [Fact]
        public void Wizard_menu_item_is_added_for_an_administrator_only_and_removed_on_exit()
        {
            var previous = AccessManager.User;
            var manager = new ModuleLoadingTests.RecordingInterfaceManager();
            try
            {
                AccessManager.User = new User { UserType = new UserType { UserTypeID = (int)UserTypeType.UMSUser } };
                InitializationUtils.ActivateAddins(new IUMSClientAddin[] { new PaymentSetupWizardClientAddin() }, manager);
                Assert.Empty(manager.Items);

                AccessManager.User = new User { UserType = new UserType { UserTypeID = (int)UserTypeType.Administrator } };
                var addins = new IUMSClientAddin[] { new PaymentSetupWizardClientAddin() };
                InitializationUtils.ActivateAddins(addins, manager);
                Assert.Equal(new[] { "FECD824E-78FF-44F2-B6C7-C7EAE5B70BEA mnuPaymentSetupWizard" }, manager.Describe());
                Assert.Equal("Payment Setup Wizard", manager.Items[0].DisplayName);

                InitializationUtils.DeactivateAddins(addins, manager);
                Assert.Empty(manager.Items);
            }
            finally
            {
                AccessManager.User = previous;
            }
        }
    }
}
