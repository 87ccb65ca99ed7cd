using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway;
using NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client;
using NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Test;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels
{
    /// <summary>
    /// Payment Setup wizard form view model.
    /// </summary>
    public class PaymentSetupWizardViewModel : GuidedWizardFormViewModel<PaymentSetupWizardPageType>
    {
        private readonly PaymentSetupWizardGatewayViewModel PaymentSetupWizardGatewayViewModel;
        private readonly PaymentSetupWizardClientViewModel PaymentSetupWizardClientViewModel;
        private readonly PaymentSetupWizardTestViewModel PaymentSetupWizardTestViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentSetupWizardViewModel"/> class.
        /// </summary>
        public PaymentSetupWizardViewModel() : base()
        {
            // The three group view models are kept in fields so each is created once and
            // registered under its page type.
            this.PaymentSetupWizardGatewayViewModel = new PaymentSetupWizardGatewayViewModel();
            this.PaymentSetupWizardClientViewModel = new PaymentSetupWizardClientViewModel();
            this.PaymentSetupWizardTestViewModel = new PaymentSetupWizardTestViewModel();
            
            // Registration covers every value that GetGroupTypes returns. A new
            // PaymentSetupWizardPageType value also needs a RegisterGroup call here.
            this.RegisterGroup(PaymentSetupWizardPageType.Gateway, PaymentSetupWizardGatewayViewModel);
            this.RegisterGroup(PaymentSetupWizardPageType.Client, PaymentSetupWizardClientViewModel);
            this.RegisterGroup(PaymentSetupWizardPageType.Test, PaymentSetupWizardTestViewModel);
        }

        /// <summary>
        /// Gets the default group of pages.
        /// </summary>
        /// <returns>Default group of pages.</returns>
        protected override PaymentSetupWizardPageType GetDefaultGroupType()
        {
            // The wizard opens on the Gateway group.
            return PaymentSetupWizardPageType.Gateway;
        }

        /// <summary>
        /// Gets all supported groups of pages.
        /// </summary>
        /// <returns>All supported groups of pages.</returns>
        protected override IEnumerable<PaymentSetupWizardPageType> GetGroupTypes()
        {
            // The group list is built from the enum itself, so enum order decides the group order.
            return Enum.GetValues(typeof(PaymentSetupWizardPageType)).Cast<PaymentSetupWizardPageType>().ToArray();
        }

        /// <summary>
        /// Gets the text of the payment setup wizard form.
        /// </summary>
        /// <returns>returns "Payment Setup Wizard".</returns>
        protected override string GetFormText() => ResourceHolder.GetString("PaymentSetupWizard");
    }
}
