using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Test
{
    /// <summary>
    /// view model for <see cref="PaymentSetupWizardTestViewModel"/>.
    /// </summary>
    public class PaymentSetupWizardTestViewModel :
        PaymentSetupWizardGroupViewModelBase<TestPageType>
    {
        private readonly PSWTHomeViewModel PSWTHomeViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentSetupWizardTestViewModel"/> class.
        /// </summary>
        public PaymentSetupWizardTestViewModel() : base()
        {
            this.PSWTHomeViewModel = new PSWTHomeViewModel();
            // Home is the only page in this group, so default, next and back all resolve to it.
            this.RegisterPage(TestPageType.Home, PSWTHomeViewModel);
        }

        /// <summary>
        /// Gets the default <see cref="TestPageType" />.
        /// </summary>
        /// <returns>the default page type associated with this group.</returns>
        protected override TestPageType GetDefaultPageTypeCore() => TestPageType.Home;
    }
}
